namespace NORBEVIA.UIProcess.Base
{
    /// <summary> CAD Control Manager Interface </summary>
    public interface ICadCommandManager
    {
        /// <summary> 현재 Command 문자열 </summary>
        string CurrentCommand { get; set; }

        /// <summary> 명령 취소시 이전으로 돌아가도록 저장 해둔 명령. 기존 Temp </summary>
        string PreviusCommand { get; set; }
        
        /// <summary> Spline 객체 생성시 사용 해야 하는 명령문 </summary>
        string PreviusTempCommand { get; set; }
        
        /// <summary> 명령어체크 </summary>
        bool IsCommand(string cmdString); 
        
        /// <summary> 명령어 초기화 </summary>
        void Initialize(); 
        
        /// <summary> 명령어 출력(Debug용) </summary>
        void WriteCADCommandList(); 
    }
}
