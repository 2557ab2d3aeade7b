using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Windows.Forms;

namespace NORBEVIA.MathLib
{
    /// <summary>
    /// 스트링을 숫자로 바꿔주는 파서 
    /// </summary>
    public class StringParserBase
    {
        /// <summary>
        /// 스트링에서 숫자 추출
        /// </summary>
        /// <param name="str">입력받은 스트링</param>
        /// <returns>계산된 스트링</returns>
        public static ArrayList Parse(string str)
        {
            return Parse(str, 1.0);
        }

        /// <summary>
        /// 스트링에서 숫자 추출
        /// </summary>
        /// <param name="str">입력받은 스트링</param>
        /// <param name="scale">변환 배율</param>
        /// <returns>계산된 스트링</returns>
        public static ArrayList Parse(string str, double scale)
        {
            // A null input throws here; only Count checks for null.
            string strTrim = str.Trim();

            //','로 분리
            string[] arrStr = strTrim.Split(',');

            ArrayList alist = new ArrayList();

            //배열 표기 정규표현식 매치 규칙
            Regex rex = new Regex("@");

            //전체
            foreach (string token in arrStr)
            {
                //배열 표기
                if (rex.IsMatch(token))
                {
                    //배열 표기 
                    ArrayList alistArrayNotation = ParseArrangeNotation(token);

                    for (int i = 0; i < alistArrayNotation.Count; i++)
                    {
                        alist.Add((double)alistArrayNotation[i] * scale);
                    }
                    continue;
                }

                //일반 수
                try
                {
                    // Tokens that fail to parse, including empty ones from ",," or a trailing
                    // comma, are skipped after a message box, so the result can hold fewer items
                    // than there were tokens.
                    alist.Add(double.Parse(token) * scale);
                }
                catch
                {
                    MessageBox.Show("Can not parse arrange notation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return alist;
        }

        /// <summary>
        /// 양수,음수 체크
        /// </summary>
        /// <param name="str">입력받은 스트링</param>
        /// <param name="isPositive">양수만인지 체크</param>
        /// <returns>계산된 스트링</returns>
        public static ArrayList DigitParse(string str, bool isPositive)
        {
            ArrayList alts = new ArrayList();
            if (isPositive == true)
            {
                // Any '-' rejects the whole input, even inside an exponent such as "1e-3", and
                // returns an empty list.
                if (str.IndexOf("-") >= 0)
                {
                    MessageBox.Show("입력오류입니다. 0보다 작은 값을 입력할 수 없습니다.", "Error");
                    return alts;
                }
            }

            string strTrim = str.Trim();

            //','로 분리
            string[] arrStr = strTrim.Split(',');

            ArrayList alist = new ArrayList();

            //배열 표기 정규표현식 매치 규칙
            Regex rex = new Regex("@");

            //전체
            foreach (string token in arrStr)
            {
                //배열 표기
                if (rex.IsMatch(token))
                {
                    //배열 표기 
                    ArrayList alistArrayNotation = ParseArrangeNotation(token);

                    for (int i = 0; i < alistArrayNotation.Count; i++)
                    {
                        // Negative repeat values are kept when negatives are allowed, as plain
                        // tokens are; no scale is applied in this method.
                        if (!isPositive || (double)alistArrayNotation[i] >= 0)
                        {
                            alist.Add((double)alistArrayNotation[i]);
                        }

                    }
                    continue;
                }

                //일반 수
                try
                {
                    alist.Add(double.Parse(token));
                }
                catch
                {
                    MessageBox.Show("Can not parse arrange notation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return alist;
        }

        /// <summary>
        /// CDoubleList를 반환
        /// </summary>
        /// <param name="str">입력받은 스트링</param>
        /// <returns>계산된 스트링</returns>
        public static DoubleList ParseDoubleList(string str)
        {
            return ParseDoubleList(str, 1.0);
        }

        /// <summary>
        /// CDoubleList를 반환
        /// </summary>
        /// <param name="str">입력받은 스트링</param>
        /// <param name="scale">변환 배율</param>
        /// <returns>계산된 스트링</returns>
        public static DoubleList ParseDoubleList(string str, double scale)
        {
            ArrayList alist = Parse(str, scale);

            DoubleList list = new DoubleList();

            // Delegates to Parse, so the same skipping and message-box rules apply.
            list.ReadArrayList(alist);

            return list;
        }

        /// <summary>
        /// Double[]형태로 반환
        /// </summary>
        /// <param name="str">숫자 스트링</param>
        /// <returns>Double[]</returns>
        public static double[] ParseDoubleArray(string str)
        {
            ArrayList alist = Parse(str);

            // Every element is a boxed double, which the typed ToArray call requires.
            return (double[])alist.ToArray(typeof(double));
        }

        /// <summary>
        /// 입력받은 문자열의 개수를 반환
        /// </summary>
        /// <param name="str">문자열</param>
        /// <returns>갯수</returns>
        public static int Count(string str)
        {
            // Null or empty input returns 0 without calling Parse and so without any message box.
            if (str == null || str.Length == 0) return 0;

            ArrayList alist = Parse(str);

            return alist.Count;
        }

        /// <summary>
        /// Double[]형태로 반환
        /// </summary>
        /// <param name="str">숫자 스트링</param>
        /// <param name="scale">배율</param>
        /// <returns>Double[]</returns>
        public static double[] ParseDoubleArray(string str, double scale)
        {
            ArrayList alist = Parse(str, scale);

            return (double[])alist.ToArray(typeof(double));
        }

        /// <summary>
        /// 문자열에서 '+'로 나눈 다음에 파싱한다.
        /// </summary>
        /// <param name="str">숫자 스트링</param>
        /// <param name="scale">배율</param>
        /// <returns>ArrayList</returns>
        public static ArrayList ParseContainPlusSign(string str, double scale)
        {
            string strTrim = str.Trim();

            //'+'로 분리
            string[] arrStr = strTrim.Split('+');
            ArrayList alist = new ArrayList();
            foreach (string token in arrStr)
                alist.AddRange(StringParserBase.Parse(token, scale));

            return alist;
        }

        /// <summary>
        /// 문자열에서 '+'로 나눈 다음에 파싱한다. around Double[]
        /// </summary>
        /// <param name="str">숫자 스트링</param>
        /// <param name="scale">배율</param>
        /// <returns>ArrayList</returns>
        public static double[] ParseDoubleArrayContainPlusSign(string str, double scale)
        {
            ArrayList alist = ParseContainPlusSign(str, scale);

            return (double[])alist.ToArray(typeof(double));
        }

        /// <summary>
        /// 문자열에서 '+'로 나눈 다음에 파싱한다. around Double[]
        /// </summary>
        /// <param name="str">숫자 스트링</param>
        /// <returns>ArrayList</returns>
        public static double[] ParseDoubleArrayContainPlusSign(string str)
        {
            return ParseDoubleArrayContainPlusSign(str, 1.0);
        }

        /// <summary>
        /// @표시가 포함된 배열표기를 풀어준다
        /// </summary>
        /// <param name="str">풀어쓸 스트링</param>
        /// <returns>안에있는 숫자들</returns>
        private static ArrayList ParseArrangeNotation(string str)
        {
            ArrayList alist = new ArrayList();

            string strTrim = str.Trim();

            string[] arrStr = strTrim.Split('@');

            // Exactly one '@' is allowed; "2@3@4" throws instead of being skipped.
            if (arrStr.Length == 2)
            {
                try
                {
                    // The count must be an integer; a zero or negative count gives no values
                    // rather than an error.
                    int number = int.Parse(arrStr[0]);
                    double excelValue = double.Parse(arrStr[1]);

                    for (int i = 0; i < number; ++i)
                    {
                        alist.Add(excelValue);
                    }
                }
                catch (Exception e)
                {
                    // Unlike a bad plain token, a bad repeat token throws out of Parse and no
                    // values are returned.
                    throw new Exception("Cant parse arrange notation", e);
                }
            }
            else
            {
                throw new Exception("Too many arrange notation", new Exception());
            }

            return alist;
        }
    }
}
