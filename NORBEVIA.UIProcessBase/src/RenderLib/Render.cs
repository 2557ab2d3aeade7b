/*
 * Drives a native render window: CreateWindow gets a handle from GREServer.dll, puts the window
 * inside a host window and sizes it. Most later drawing, view and picking calls put their
 * arguments into a struct or scalar on the stack and pass pointers, plus a command code, to a few
 * native dispatch entry points. The private Act* helpers share one check on the stored handle, so
 * any such call made before a window exists, or after creation failed, is dropped without notice.
 * Element keys chosen by the caller name the native objects, and a managed dictionary lets callers
 * attach their own tags to those keys. The wall helpers sort doors and windows, split walls at
 * doors and join boundary points into contour arrays that AddPolyBeam sends as one polygon beam; a
 * few pure helpers scale outlines and arcs about a centre.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using MiviTro.Geometry;

namespace NORBEVIA.UIProcess.Base.RenderLib
{
    public partial class Render
    {
		#region Win32 API
		/// <summary>
		/// Returns the native window handle that every other call here needs; CreateWindow treats a
		/// zero result as failure.
		/// </summary>
		[DllImport("GREServer.dll", EntryPoint="CreateRenderWindow")]
		static extern IntPtr	CreateRenderWindow();

		[DllImport("GREServer.dll", EntryPoint="DestroyRenderWindow")]
		static extern void		DestroyRenderWindow( IntPtr pWndHandle );

		/// <summary>
		/// Generic object command: the command code picks the action, unKey names the target
		/// object, and the two untyped pointers carry command-specific data. The callers here point
		/// them at stack locals, so the data is only valid during the call.
		/// </summary>
		[DllImport("GREServer.dll", EntryPoint="DoObjectManagement")]
		unsafe static extern void		DoObjectManagement(	IntPtr				pWndHandle, 
															uint				unCommand,
															uint				unKey,
															void*				pParam1,
															void*				pParam2 );

		/// <summary>
		/// Variant that returns data: size is passed by reference so the native side can read and
		/// update it, and outArray is a buffer the caller provides.
		/// </summary>
		[DllImport("GREServer.dll", EntryPoint="DoObjectManagement2")]
		unsafe static extern void		DoObjectManagement2(	IntPtr				pWndHandle,
															uint				unCommand,
															uint				unKey,
															ref int				size,
															void*				outArray );

		/// <summary>
		/// Same as DoObjectManagement but with a third untyped data pointer.
		/// </summary>
		[DllImport("GREServer.dll", EntryPoint="DoObjectManagement3")]
		unsafe static extern void		DoObjectManagement3(	IntPtr				pWndHandle, 
															uint				unCommand,
															uint				unKey,
															void*				pParam1,
															void*				pParam2,
															void*				pParam3 );

		/// <summary>
		/// View-level command with no element key; the meaning of the two pointers depends on the
		/// command code.
		/// </summary>
		[DllImport("GREServer.dll", EntryPoint="DoViewOperation")]
		unsafe static extern void		DoViewOperation(	IntPtr				pWndHandle, 
															uint				unCommand,
															void*				pParam1,
															void*				pParam2 );

		[DllImport("GREServer.dll", EntryPoint="DoPixelQuery")]
		unsafe static extern void		DoPixelQuery(	IntPtr				pWndHandle, 
														uint				unQuery,
														void*				pParam1,
														void*				pParam2 );

		/// <summary>
		/// Picking query that fills a caller-provided uint buffer and reports through size;
		/// GetElemInfomations pins a managed array to supply the buffer.
		/// </summary>
		[DllImport("GREServer.dll", EntryPoint="DoPixelQuery2")]
		unsafe static extern void		DoPixelQuery2(	IntPtr				pWndHandle, 
														uint				unQuery,
														void*				pParam1,
														void*				pParam2,
														ref int				size,
														uint*				outArray );

		/// <summary>
		/// Win32 reparenting call; CreateWindow uses it to make the render window a child of the
		/// host window.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SetParent")]
		static extern int 		SetParent( IntPtr pChild, IntPtr pParent );

		/// <summary>
		/// Win32 call that moves and resizes a window in its parent's client coordinates; the
		/// instance MoveWindow always passes true for repaint.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="MoveWindow")]
		extern static bool		MoveWindow( IntPtr hWnd, int nX, int nY, int nWidth, int nHeight, bool bRePaint );

		[DllImport("ntdll.dll", EntryPoint="memcpy")]
		unsafe private extern static void*		memcpy(void* Dest, void* Src, uint Size);

		/// <summary>
		/// Returns a native status that SetTooltip passes straight back to its caller.
		/// </summary>
		[DllImport("GREServer.dll", EntryPoint="SetTooltipMode")]
		static extern int 		SetTooltipMode( IntPtr pWndHandle, int nMode );

		[DllImport("GREServer.dll", EntryPoint="SetDiffLight")]
		static extern void 		SetDiffLight( IntPtr pWndHandle, float r, float g, float b );

		[DllImport("GREServer.dll", EntryPoint="SetAmbLight")]
		static extern void 		SetAmbLight( IntPtr pWndHandle, float r, float g, float b );

		[DllImport("GREServer.dll", EntryPoint="SetSpecLight")]
		static extern void 		SetSpecLight( IntPtr pWndHandle, float r, float g, float b );

		[DllImport("GREServer.dll", EntryPoint="SetLightPos")]
		static extern void 		SetLightPos( IntPtr pWndHandle, float x, float y, float z );

		/// <summary>
		/// Takes FONT by value, so its String field goes through default P/Invoke marshaling rather
		/// than a raw pointer.
		/// </summary>
		[DllImport("GREServer.dll", EntryPoint="SetFontSizeEx")]
		static extern void 		SetFontSizeEx( IntPtr pWndHandle, uint unKey, FONT tFont );
		#endregion


		/// <summary>
		/// Native window handle, set only by CreateWindow; zero means no window, and all Act*
		/// helpers and the light setters return early in that case.
		/// </summary>
		private IntPtr					m_pWndHandle = (IntPtr)0;
		/// <summary>
		/// Counter that AddLowWallWithHighOpening increments before each split piece. A piece's key
		/// is the base key plus this value, so keys from successive calls keep advancing until
		/// something outside that method resets it.
		/// </summary>
		public int						AddWallNum;
		/// <summary>
		/// Caller tags per element key, kept only on the managed side; native removals such as
		/// RemoveAll leave it untouched, so callers clear it with InitializeTag or RemoveTagAll.
		/// </summary>
		private Dictionary<uint, object> _dicElementTag = new Dictionary<uint, object>();
		private List<int>				_previousElemKeyList = new List<int>();

		public Render()
		{
		}
		/// <summary>
		/// Returns -1 when no window exists and 1 once the call is forwarded; the native call
		/// returns nothing, so 1 only means the call was made. The other three light setters below
		/// follow the same pattern.
		/// </summary>
		public int SetDiffuseColor( float r, float g, float b )
		{
			if( m_pWndHandle == (IntPtr)0 )
				return -1;
			SetDiffLight( m_pWndHandle, r, g, b );
			return 1;
		}
		public int SetAmbientColor( float r, float g, float b )
		{
			if( m_pWndHandle == (IntPtr)0 )
				return -1;
			SetAmbLight( m_pWndHandle, r, g, b );
			return 1;
		}
		public int SetSpecularColor( float r, float g, float b )
		{
			if( m_pWndHandle == (IntPtr)0 )
				return -1;
			SetSpecLight( m_pWndHandle, r, g, b );
			return 1;
		}
		public int SetLightPosition( float x, float y, float z )
		{
			if( m_pWndHandle == (IntPtr)0 )
				return -1;
			SetLightPos( m_pWndHandle, x, y, z );
			return 1;
		}
		/// <summary>
		/// Unlike the light setters, returns the native status directly, and -1 only when there is
		/// no window.
		/// </summary>
		public int SetTooltip( int nMode )
		{
			if( m_pWndHandle == (IntPtr)0 )
				return -1;
			return SetTooltipMode( m_pWndHandle, nMode );
		}
		/// <summary>
		/// The enum is cast to UInt32 for the native command code. A missing window is not
		/// reported, so callers cannot tell a skipped call from a made one.
		/// </summary>
		unsafe private void ActViewOperation(eViewOperation nCommand, void *pParam1, void *pParam2)
		{
			if( m_pWndHandle == (IntPtr)0 )
				return;
			DoViewOperation(m_pWndHandle, (UInt32)nCommand, pParam1, pParam2);
		}
		unsafe private void ActObjectManagement(eObjectManagement nCommand, UInt32 unKey, void *pParam1, void *pParam2)
		{
			if( m_pWndHandle == (IntPtr)0 )
				return;
			DoObjectManagement(m_pWndHandle, (UInt32)nCommand, unKey, pParam1, pParam2);
		}
		/// <summary>
		/// size goes through by reference, so any count the native side writes reaches the caller's
		/// variable.
		/// </summary>
		unsafe private void ActObjectManagement2(eObjectManagement nCommand, UInt32 unKey, ref int size, void *outArray)
		{
			if( m_pWndHandle == (IntPtr)0 )
				return;
			DoObjectManagement2(m_pWndHandle, (UInt32)nCommand, unKey, ref size, outArray);
		}
		unsafe private void ActObjectManagement3(eObjectManagement nCommand, UInt32 unKey, void *pParam1, void *pParam2, void *pParam3)
		{
			if( m_pWndHandle == (IntPtr)0 )
				return;
			DoObjectManagement3(m_pWndHandle, (UInt32)nCommand, unKey, pParam1, pParam2, pParam3);
		}
		unsafe private void ActPixelQuery(ePixelQuery nQuery, void *pParam1, void *pParam2)
		{
			if( m_pWndHandle == (IntPtr)0 )
				return;
			DoPixelQuery(m_pWndHandle, (UInt32)nQuery, pParam1, pParam2);
		}
		/// <summary>
		/// Overload that adds the output buffer and size; the two pixel queries are told apart only
		/// by their parameter lists.
		/// </summary>
		unsafe private void ActPixelQuery(ePixelQuery nQuery, void *pParam1, void *pParam2, ref int size, uint *outArray)
		{
			if( m_pWndHandle == (IntPtr)0 )
				return;
			DoPixelQuery2(m_pWndHandle, (UInt32)nQuery, pParam1, pParam2, ref size, outArray );
		}
		/// <summary>
		/// Order matters: the window is created first, then reparented into pParent, then
		/// positioned. If creation returns zero, the handle stays zero and every later
		/// handle-checked call does nothing.
		/// </summary>
		public void CreateWindow( IntPtr pParent, int nX, int nY, int nWidth, int nHeight )
		{
			m_pWndHandle = CreateRenderWindow();
			if( m_pWndHandle == (IntPtr)0 )
				return;
			SetParent( m_pWndHandle, pParent );
			// Resolves to the four-argument instance MoveWindow, which calls the Win32 function
			// with repaint enabled.
			MoveWindow( nX, nY, nWidth, nHeight );
		}
		/// <summary>
		/// Does nothing if no window was created; m_pWndHandle keeps its value after the native
		/// destroy.
		/// </summary>
		public void DestroyWindow()
		{
			if( m_pWndHandle == (IntPtr)0 )
				return;
			DestroyRenderWindow( m_pWndHandle );
		}

		public void ResizeWindow( int nX, int nY, int nWidth, int nHeight )
		{
			if( m_pWndHandle == (IntPtr)0 )
				return;
			// A size of width 0 with nY + nHeight equal to 0 is handled as a special case: for
			// example (0, 0, 0, 0) or (5, 10, 0, -10) sends cmdSetDeviceNotReset instead of moving
			// the window.
			if( nWidth == 0 && (nY + nHeight) == 0 )
			{
				SetDeviceNotReset();
				return;
			}
			MoveWindow( nX, nY, nWidth, nHeight );
		}
		public void MoveWindow( int nX, int nY, int nWidth, int nHeight )
		{
			if( m_pWndHandle == (IntPtr)0 )
				return;
			MoveWindow( m_pWndHandle, nX, nY, nWidth, nHeight, true );
		}
		/// <summary>
		/// Uses one fixed face/edge colour pair on the 0–1 scale with alpha 1; the same pair is the
		/// default for the other overloads that take no colours.
		/// </summary>
		public void AddBeam( uint unKey, int nSectType, double[] aSectSizeArr, POINT2D tCentroid, POINT2D tPartialSttDP, POINT2D tPartialEndDP, double fOrientation, POINT3D tSttPt, POINT3D tEndPt, float fArcHeight )
		{
			COLOR tFaceColor = new COLOR(0.9f, 0.9f, 0.2f, 1f);
			COLOR tEdgeColor = new COLOR(0.6f, 0.6f, 0.1f, 1f);
			AddBeam(unKey, nSectType, aSectSizeArr, tCentroid, tPartialSttDP, tPartialEndDP, fOrientation, tSttPt, tEndPt, fArcHeight, tFaceColor, tEdgeColor);
		}
        /// <summary>
        /// Fills a BEAM struct on the stack and sends its address with cmdAddBeam. tEndCentroid is
        /// not set on this path.
        /// </summary>
        public unsafe void AddBeam(uint unKey, int nSectType, double[] aSectSizeArr, POINT2D tCentroid, POINT2D tPartialSttDP, POINT2D tPartialEndDP, double fOrientation, POINT3D tSttPt, POINT3D tEndPt, float fArcHeight, COLOR tFaceColor, COLOR tEdgeColor)
        {
            BEAM tBeam;
            tBeam.nSectType = nSectType;
            tBeam.tSttCentroid = tCentroid;
            tBeam.tPartialSttDP = tPartialSttDP;
            tBeam.tPartialEndDP = tPartialEndDP;
            tBeam.fOrientation = (float)fOrientation;
            tBeam.tSttPt = tSttPt;
            tBeam.tEndPt = tEndPt;
            tBeam.fArcHeight = fArcHeight;
            tBeam.fShrinkRatio = 1f;
			tBeam.tFaceColor = tFaceColor;
			tBeam.tEdgeColor = tEdgeColor;
			
			// Pipe and box sections get two polygons and every other defined type gets one.
			// eUndefined returns before any native call, so no object is created for that key.
			if (tBeam.nSectType == (int)eSectType.ePipe || tBeam.nSectType == (int)eSectType.eBox)
				tBeam.nPolygonCount = 2;
			else if (tBeam.nSectType == (int)eSectType.eUndefined)
				return;
			else
				tBeam.nPolygonCount = 1;

            // aSectSizeArr must hold at least eight values; a shorter array throws
            // IndexOutOfRangeException here, before anything reaches the native side. Each value
            // is narrowed from double to float.
            tBeam.fA1 = (float)aSectSizeArr[0];
            tBeam.fA2 = (float)aSectSizeArr[1];
            tBeam.fA3 = (float)aSectSizeArr[2];
            tBeam.fA4 = (float)aSectSizeArr[3];
            tBeam.fA5 = (float)aSectSizeArr[4];
            tBeam.fA6 = (float)aSectSizeArr[5];
            tBeam.fA7 = (float)aSectSizeArr[6];
            tBeam.fA8 = (float)aSectSizeArr[7];
            // The pointer refers to the local struct, which exists only for this call.
            ActObjectManagement( eObjectManagement.cmdAddBeam, unKey, &tBeam, null );
		}
		public void AddSlab( uint unKey, POINT2D tCentroid, POINT2D tPartialSttDP, POINT2D tPartialEndDP, double fOrientation, POINT3D tSttPt, POINT3D tEndPt, float fArcHeight, int nPolyCount, int[] aPointCount, POINT2D[] tPolyData )
        {
            // Default slab face is a grey at 100/255 per channel with alpha about one third, built
            // with the raw 0–1 constructor.
            COLOR faceColor = new COLOR(0.39215687f, 0.39215687f, 0.39215687f, 0.33333334f);
            COLOR edgeColor = new COLOR(0.078431375f, 0.078431375f, 0.078431375f);
            AddSlab(unKey, tCentroid, tPartialSttDP, tPartialEndDP, fOrientation, tSttPt, tEndPt, fArcHeight, nPolyCount, aPointCount, tPolyData, faceColor, edgeColor);
		}
		public void AddPolyBeam( uint unKey, POINT2D tCentroid, POINT2D tPartialSttDP, POINT2D tPartialEndDP, double fOrientation, POINT3D tSttPt, POINT3D tEndPt, float fArcHeight, int nPolyCount, int[] aPointCount, POINT2D[] tPolyData )
		{
			COLOR faceColor = new COLOR(0.9f, 0.9f, 0.2f, 1f);
			COLOR edgeColor = new COLOR(0.6f, 0.6f, 0.1f, 1f);
			AddPolyBeam(unKey, tCentroid, tPartialSttDP, tPartialEndDP, fOrientation, tSttPt, tEndPt, fArcHeight, nPolyCount, aPointCount, tPolyData, faceColor, edgeColor);
		}
		public void AddDiffSectPolyBeam(uint unKey, POINT2D tSttCentroid, POINT2D tEndCentroid, POINT2D tPartialSttDP, POINT2D tPartialEndDP, double fOrientation, POINT3D tSttPt, POINT3D tEndPt, float fArcHeight, int nPolyCount, int[] aPointCount, POINT2D[] tPolyData)
		{
			COLOR faceColor = new COLOR(0.9f, 0.9f, 0.2f, 1f);
			COLOR edgeColor = new COLOR(0.6f, 0.6f, 0.1f, 1f);
			AddDiffSectPolyBeam(unKey, tSttCentroid, tEndCentroid, tPartialSttDP, tPartialEndDP, fOrientation, tSttPt, tEndPt, fArcHeight, nPolyCount, aPointCount, tPolyData, faceColor, edgeColor);
		}
		/// <summary>
		/// Same default colour pair as the beam overloads.
		/// </summary>
		public void AddWall(uint unKey, POINT2D tSttPt, POINT2D tEndPt, float fArcHeight, float fHalfThk, float fZTop, float fHeight, float fPartialSttDP, float fPartialEndDP)
		{
			COLOR faceColor = new COLOR(0.9f, 0.9f, 0.2f, 1f);
			COLOR edgeColor = new COLOR(0.6f, 0.6f, 0.1f, 1f);
			AddWall(unKey, tSttPt, tEndPt, fArcHeight, fHalfThk, fZTop, fHeight, fPartialSttDP, fPartialEndDP, faceColor, edgeColor);
		}
		/// <summary>
		/// Builds a WALL with nOpeningCount forced to 0; the struct has no opening list, so this
		/// path never sends openings.
		/// </summary>
		public unsafe void AddWall(uint unKey, POINT2D tSttPt, POINT2D tEndPt, float fArcHeight, float fHalfThk, float fZTop, float fHeight, float fPartialSttDP, float fPartialEndDP, COLOR tFaceColor, COLOR tEdgeColor)
		{
			WALL tWall;
			tWall.tSttPt = tSttPt;
			tWall.tEndPt = tEndPt;
			tWall.fArcHeight = fArcHeight;
			tWall.fHalfThk = fHalfThk;
			tWall.fZTop = fZTop;
			tWall.fHeight = fHeight;
			tWall.fPartialSttDP = fPartialSttDP;
			tWall.fPartialEndDP = fPartialEndDP;
			tWall.tFaceColor = tFaceColor;
			tWall.tEdgeColor = tEdgeColor;
			tWall.nOpeningCount = 0;
			ActObjectManagement( eObjectManagement.cmdAddWall, unKey, &tWall, null );
		}
		/// <summary>
		/// Passes 0 for fArcHeight and uses the default colours.
		/// </summary>
		public void AddWall(uint unKey, POINT2D tSttPt, POINT2D tEndPt, float fHalfThk, float fZTop, float fHeight, float fPartialSttDP, float fPartialEndDP)
		{
			AddWall(unKey, tSttPt, tEndPt, 0, fHalfThk, fZTop, fHeight, fPartialSttDP, fPartialEndDP);
		}
		public void AddWall(uint unKey, POINT2D tSttPt, POINT2D tEndPt, float fHalfThk, float fZTop, float fHeight, float fPartialSttDP, float fPartialEndDP, COLOR tFaceColor, COLOR tEdgeColor)
		{
			AddWall(unKey, tSttPt, tEndPt, 0, fHalfThk, fZTop, fHeight, fPartialSttDP, fPartialEndDP, tFaceColor, tEdgeColor);
		}
		/// <summary>
		/// Passes 0 for fArcHeight and forwards the opening count and array unchanged.
		/// </summary>
		public void AddOpeningWall(uint unKey, POINT2D tSttPt, POINT2D tEndPt, float fHalfThk, float fZTop, float fHeight, float fPartialSttDP, float fPartialEndDP, int nOpeningCount, WALL_OPENING[] tOpening)
		{
			AddOpeningWall(unKey, tSttPt, tEndPt, 0, fHalfThk, fZTop, fHeight, fPartialSttDP, fPartialEndDP, nOpeningCount, tOpening);
		}
		public void AddOpeningWall(uint unKey, POINT2D tSttPt, POINT2D tEndPt, float fHalfThk, float fZTop, float fHeight, float fPartialSttDP, float fPartialEndDP, int nOpeningCount, WALL_OPENING[] tOpening, COLOR tFaceColor, COLOR tEdgeColor)
		{
			AddOpeningWall(unKey, tSttPt, tEndPt, 0, fHalfThk, fZTop, fHeight, fPartialSttDP, fPartialEndDP, nOpeningCount, tOpening, tFaceColor, tEdgeColor);
		}
		/// <summary>
		/// Supplies the default colour pair and passes the arc height through.
		/// </summary>
		public unsafe void AddOpeningWall(uint unKey, POINT2D tSttPt, POINT2D tEndPt, float fArcHeight, float fHalfThk, float fZTop, float fHeight, float fPartialSttDP, float fPartialEndDP, int nOpeningCount, WALL_OPENING[] tOpening)
		{
			COLOR faceColor = new COLOR(0.9f, 0.9f, 0.2f, 1f);
			COLOR edgeColor = new COLOR(0.6f, 0.6f, 0.1f, 1f);
			AddOpeningWall(unKey, tSttPt, tEndPt, fArcHeight, fHalfThk, fZTop, fHeight, fPartialSttDP, fPartialEndDP, nOpeningCount, tOpening, faceColor, edgeColor);

		}
        public void AddSphere(uint unKey, POINT3D tCenPt, float fRadius, int nSlices, int nStacks)
        {
            COLOR faceColor = new COLOR(0.9f, 0.9f, 0.2f, 1f);
            COLOR edgeColor = new COLOR(0.6f, 0.6f, 0.1f, 1f);
            AddSphere(unKey, tCenPt, fRadius, nSlices, nStacks, faceColor, edgeColor);
		}
        /// <summary>
        /// Sends the SPHERE struct by address; nSlices and nStacks are passed as given, with no
        /// range check here.
        /// </summary>
        public unsafe void AddSphere(uint unKey, POINT3D tCenPt, float fRadius, int nSlices, int nStacks, COLOR tFaceColor, COLOR tEdgeColor)
		{
			SPHERE tSphere;
			tSphere.tCenPt = tCenPt;
			tSphere.fRadius = fRadius;
			tSphere.nSlices = nSlices;
			tSphere.nStacks = nStacks;
			tSphere.tFaceColor = tFaceColor;
			tSphere.tEdgeColor = tEdgeColor;
			ActObjectManagement( eObjectManagement.cmdAddSphere, unKey, &tSphere, null );
		}
		/// <summary>
		/// eAxisType values are separate bits (1, 16, 256), so combined axes such as AxisY | AxisZ
		/// arrive as 272; the value is widened to UInt32 before its address is taken.
		/// </summary>
		public unsafe void SetShrinkAxis( UInt32 unKey, eAxisType eAxis )
		{
			UInt32 unAxis = (UInt32)eAxis;
			ActObjectManagement( eObjectManagement.cmdSetShrinkAxis, unKey, &unAxis, null );
		}
        public unsafe void SetFaceColor(UInt32 unKey, COLOR tColor)
        {
            ActObjectManagement(eObjectManagement.cmdSetFaceColor, unKey, &tColor, null);
        }
        public unsafe void SetEdgeColor(UInt32 unKey, COLOR tColor)
        {
            ActObjectManagement(eObjectManagement.cmdSetEdgeColor, unKey, &tColor, null);
        }
		/// <summary>
		/// The float is a by-value parameter, so its address is a stack slot that stays valid for
		/// the call.
		/// </summary>
		public unsafe void SetOpacity( UInt32 unKey, float fOpacity )
		{
			ActObjectManagement( eObjectManagement.cmdSetOpacity, unKey, &fOpacity, null );
		}
		/// <summary>
		/// Reuses RECTANGLE as the payload: point goes in tLeftTop, direction in tRightBottom, and
		/// type is cast into nEdgeWidth for cmdAddGuideLine to read.
		/// </summary>
		public unsafe void AddGuideLine( UInt32 unKey, int type, POINT3D point, POINT3D direction, COLOR faceColor, COLOR edgeColor )
		{
			RECTANGLE tRectangle;
			tRectangle.tLeftTop = point;
			tRectangle.tRightBottom = direction;
			tRectangle.tColor = faceColor;
			tRectangle.tEdgeColor = edgeColor;
			tRectangle.nEdgeWidth = (uint)type;
			ActObjectManagement( eObjectManagement.cmdAddGuideLine, unKey, &tRectangle, null );
		}
		public unsafe void RemoveGuideLine( UInt32 unKey )
		{
			ActObjectManagement( eObjectManagement.cmdRemoveGuideLine, unKey, null, null );
		}
		/// <summary>
		/// A C# Boolean takes one byte in memory, so the native side gets a pointer to a single
		/// byte.
		/// </summary>
		public unsafe void SetGuideLineHightLight( UInt32 unKey, Boolean isHightLight )
		{
			ActObjectManagement( eObjectManagement.cmdSetGuideLineHightLight, unKey, &isHightLight, null );
		}
		public unsafe void AddNode( UInt32 unKey, POINT3D tNodePt, COLOR tColor )
		{
			NODE tNode;
			tNode.tNodePt = tNodePt;
			tNode.tColor = tColor;
			ActObjectManagement( eObjectManagement.cmdAddNode, unKey, &tNode, null );
		}
		public unsafe void AddLineStraight( UInt32 unKey, POINT3D SttPt, POINT3D EndPt )
		{
			LINE_STRAIGHT tLineInfo;
			tLineInfo.tSttPt = SttPt;
			tLineInfo.tEndPt = EndPt;
			ActObjectManagement( eObjectManagement.cmdAddLineStraight, unKey, &tLineInfo, null );
		}
		public unsafe void AddLineArc( UInt32 unKey, POINT3D tCenterPt, float fRadius, float fSttAngle, float fEndAngle, int nSliceCount )
		{
			LINE_ARC tLineInfo;
			tLineInfo.tCenterPt = tCenterPt;
			tLineInfo.fRadius = fRadius;
			tLineInfo.fSttAngle = fSttAngle;
			tLineInfo.fEndAngle = fEndAngle;
			tLineInfo.nSliceCount = nSliceCount;
			ActObjectManagement( eObjectManagement.cmdAddLineArc, unKey, &tLineInfo, null );
		}
		public unsafe void AddLineCircle( UInt32 unKey, POINT3D tCenterPt, float fRadius, int nSliceCount )
		{
			LINE_CIRCLE tLineInfo;
			tLineInfo.tCenterPt = tCenterPt;
			tLineInfo.fRadius = fRadius;
			tLineInfo.nSliceCount = nSliceCount;
			ActObjectManagement( eObjectManagement.cmdAddLineCircle, unKey, &tLineInfo, null );
		}
		/// <summary>
		/// The string is copied to unmanaged UTF-16 memory with StringToHGlobalUni, and only that
		/// pointer goes into TEXT.
		/// </summary>
		public unsafe void AddText( UInt32 unKey, String strText, POINT3D tPos, float fRotAngle, float fObjectSpaceScale )
		{
			TEXT tTextInfo;
			tTextInfo.strText = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(strText);
			tTextInfo.tPos = tPos;
			tTextInfo.fRotAngle = fRotAngle;
			tTextInfo.fObjectSpaceScale = fObjectSpaceScale;
			ActObjectManagement( eObjectManagement.cmdAddText, unKey, &tTextInfo, null );
		}
		public unsafe void AddRectangle( UInt32 unKey, POINT3D tLeftTop, POINT3D tRightBottom, COLOR tColor, UInt32 nEdgeWidth, COLOR tEdgeColor )
		{
			RECTANGLE tRectangle;
			tRectangle.tLeftTop = tLeftTop;
			tRectangle.tRightBottom = tRightBottom;
			tRectangle.tColor = tColor;
			tRectangle.nEdgeWidth = nEdgeWidth;
			tRectangle.tEdgeColor = tEdgeColor;
			ActObjectManagement( eObjectManagement.cmdAddRectangle, unKey, &tRectangle, null );
		}
		/// <summary>
		/// The *ToPlaneGroup methods below pass this same group key in the key slot, and each sends
		/// one primitive per call.
		/// </summary>
		public unsafe void CreatePlaneGroup( UInt32 unGroupKey )
		{
			ActObjectManagement( eObjectManagement.cmdCreatePlaneGroup, unGroupKey, null, null );
		}
		public unsafe void AddLineStraightToPlaneGroup( UInt32 unGroupKey, POINT3D SttPt, POINT3D EndPt )
		{
			LINE_STRAIGHT tLineInfo;
			tLineInfo.tSttPt = SttPt;
			tLineInfo.tEndPt = EndPt;
			ActObjectManagement( eObjectManagement.cmdAddLineStraightToPlaneGroup, unGroupKey, &tLineInfo, null );
		}
		public unsafe void AddLineArcToPlaneGroup( UInt32 unGroupKey, POINT3D tCenterPt, float fRadius, float fSttAngle, float fEndAngle, int nSliceCount )
		{
			LINE_ARC tLineInfo;
			tLineInfo.tCenterPt = tCenterPt;
			tLineInfo.fRadius = fRadius;
			tLineInfo.fSttAngle = fSttAngle;
			tLineInfo.fEndAngle = fEndAngle;
			tLineInfo.nSliceCount = nSliceCount;
			ActObjectManagement( eObjectManagement.cmdAddLineArcToPlaneGroup, unGroupKey, &tLineInfo, null );
		}
		public unsafe void AddLineCircleToPlaneGroup( UInt32 unGroupKey, POINT3D tCenterPt, float fRadius, int nSliceCount )
		{
			LINE_CIRCLE tLineInfo;
			tLineInfo.tCenterPt = tCenterPt;
			tLineInfo.fRadius = fRadius;
			tLineInfo.nSliceCount = nSliceCount;
			ActObjectManagement( eObjectManagement.cmdAddLineCircleToPlaneGroup, unGroupKey, &tLineInfo, null );
		}
		/// <summary>
		/// Same unmanaged string copy as AddText, sent with the plane-group command.
		/// </summary>
		public unsafe void AddTextToPlaneGroup( UInt32 unGroupKey, String strText, POINT3D tPos, float fRotAngle, float fObjectSpaceScale  )
		{
			TEXT tTextInfo;
			tTextInfo.strText = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(strText);
			tTextInfo.tPos = tPos;
			tTextInfo.fRotAngle = fRotAngle;
			tTextInfo.fObjectSpaceScale = fObjectSpaceScale;
			ActObjectManagement( eObjectManagement.cmdAddTextToPlaneGroup, unGroupKey, &tTextInfo, null );
		}
		public unsafe void AddRectangleToPlaneGroup( UInt32 unGroupKey, POINT3D tLeftTop, POINT3D tRightBottom, COLOR tColor, UInt32 nEdgeWidth, COLOR tEdgeColor )
		{
			RECTANGLE tRectangle;
			tRectangle.tLeftTop = tLeftTop;
			tRectangle.tRightBottom = tRightBottom;
			tRectangle.tColor = tColor;
			tRectangle.nEdgeWidth = nEdgeWidth;
			tRectangle.tEdgeColor = tEdgeColor;
			ActObjectManagement( eObjectManagement.cmdAddRectangleToPlaneGroup, unGroupKey, &tRectangle, null );
		}
		/// <summary>
		/// The bold flag is turned into a size: 4 when bold, 2 otherwise. The size goes in the
		/// first pointer and the colour in the second, as in the int overload below.
		/// </summary>
		public unsafe void ModifyNode( UInt32 unKey, Boolean bBold, COLOR tColor )
		{
			int nSize = 2;
			if( bBold == true )
				nSize = 4;
			ActObjectManagement( eObjectManagement.cmdModifyNode, unKey, &nSize, &tColor );
		}
		public unsafe void ModifyNode( UInt32 unKey, int nSize, COLOR tColor )
		{
			ActObjectManagement( eObjectManagement.cmdModifyNode, unKey, &nSize, &tColor );
		}
		/// <summary>
		/// The flag reaches the native side only through the key slot: 0 when false, a fixed
		/// nonzero code when true.
		/// </summary>
		public unsafe void ModifyAllNode( Boolean bFlag, int nSize, COLOR tColor )
		{
			UInt32 unKey = 0;
			if( bFlag == true  )
				unKey = 1111;
			ActObjectManagement( eObjectManagement.cmdModifyAllNode, unKey, &nSize, &tColor );
		}
		/// <summary>
		/// Width and colour go through the two pointer slots in that order; ModifyPlaneGroupLine
		/// uses the same layout with its own command.
		/// </summary>
		public unsafe void ModifyLine( UInt32 unKey, float fWidth, COLOR tColor )
		{
			ActObjectManagement( eObjectManagement.cmdModifyLine, unKey, &fWidth, &tColor );
		}
		public unsafe void ModifyPlaneGroupLine( UInt32 unKey, float fWidth, COLOR tColor )
		{
			ActObjectManagement( eObjectManagement.cmdModifyPlaneGroupLine, unKey, &fWidth, &tColor );
		}
		// 개체에 대해 Object Managnement
		public unsafe void SetElemHide( UInt32 unKey, Boolean bFlag )
		{
			ActObjectManagement( eObjectManagement.cmdSetElemHide, unKey, &bFlag, null );
		}
        public unsafe void SetNodeHide(UInt32 unKey, Boolean bFlag)
        {
            ActObjectManagement(eObjectManagement.cmdSetNodeHide, unKey, &bFlag, null);
        }
        public unsafe void SetTextHide( UInt32 unKey, Boolean bFlag )
        {
            ActObjectManagement(eObjectManagement.cmdSetTextHide, unKey, &bFlag, null);
        }
        public unsafe void SetLineHide( UInt32 unKey, Boolean bFlag )
        {
            ActObjectManagement(eObjectManagement.cmdSetLineHide, unKey, &bFlag, null);
        }
        public unsafe void SetPlaneGroupHide( UInt32 unKey, Boolean bFlag )
        {
            ActObjectManagement(eObjectManagement.cmdSetPlaneGroupHide, unKey, &bFlag, null);
        }
        public unsafe void SetTextCodeHide( UInt32 unKey, Boolean bFlag )
        {
			ActObjectManagement( eObjectManagement.cmdSetTextCodeHide, unKey, &bFlag, null );
		}
        public unsafe void SetLineCodeHide( UInt32 unKey, Boolean bFlag )
        {
			ActObjectManagement( eObjectManagement.cmdSetLineCodeHide, unKey, &bFlag, null );
		}
		public unsafe void SetPlaneGroupCodeHide( UInt32 unKey, Boolean bFlag )
		{
			ActObjectManagement( eObjectManagement.cmdSetPlaneGroupCodeHide, unKey, &bFlag, null );
		}
		public unsafe void SetReBarHide( UInt32 unKey, Boolean bFlag )
		{
			ActObjectManagement( eObjectManagement.cmdSetReBarHide, unKey, &bFlag, null );
		}
		public unsafe void SetGuideLineHide( UInt32 unKey, Boolean bFlag )
		{
			ActObjectManagement( eObjectManagement.cmdSetGuideLineHide, unKey, &bFlag, null );
		}
		/// <summary>
		/// Uses key 0 because no single object is targeted; the managed tag dictionary is not
		/// cleared here.
		/// </summary>
		public unsafe void RemoveAll()
		{
			ActObjectManagement( eObjectManagement.cmdRemoveAll, 0, null, null );
		}
        public unsafe void RemoveElement(UInt32 unKey)
        {
            ActObjectManagement(eObjectManagement.cmdRemoveElement, unKey, null, null);
        }
        public unsafe void RemoveLine(UInt32 unKey)
        {
            ActObjectManagement(eObjectManagement.cmdRemoveLine, unKey, null, null);
        }
        public unsafe void RemoveText(UInt32 unKey)
        {
            ActObjectManagement(eObjectManagement.cmdRemoveText, unKey, null, null);
        }
        public unsafe void RemoveRectangle(UInt32 unKey)
        {
            ActObjectManagement(eObjectManagement.cmdRemoveRectangle, unKey, null, null);
        }
        public unsafe void RemovePlaneGroup(UInt32 unKey)
        {
            ActObjectManagement(eObjectManagement.cmdRemovePlaneGroup, unKey, null, null);
        }

		// View Operation
		public unsafe void SetDeviceNotReset()
		{
			ActViewOperation( eViewOperation.cmdSetDeviceNotReset, null, null );
		}
		public unsafe void SetBGColor( COLOR tUpperColor, COLOR tLowerColor )
		{
			ActViewOperation( eViewOperation.cmdSetBGColor, &tUpperColor, &tLowerColor );
		}
		public unsafe void SetFastDrawing( Boolean bOn, Boolean bLineSmooth )
		{
			ActViewOperation( eViewOperation.cmdSetFastDrawing, &bOn, &bLineSmooth );
		}
		/// <summary>
		/// Camera modes are numeric codes 1 to 6 sent with one command; each SetCameraMode* method
		/// fixes one code.
		/// </summary>
		public unsafe void SetCameraModeMove()
		{
			UInt32 unMode = 1;
			ActViewOperation( eViewOperation.cmdSetCameraMode, &unMode, null );
		}
		public unsafe void SetCameraModeRotate()
		{
			UInt32 unMode = 2;
			ActViewOperation( eViewOperation.cmdSetCameraMode, &unMode, null );
		}
		public unsafe void SetCameraModeZoom()
		{
			UInt32 unMode = 3;
			ActViewOperation( eViewOperation.cmdSetCameraMode, &unMode, null );
		}
		public unsafe void SetCameraModeZoomWindow()
		{
			UInt32 unMode = 4;
			ActViewOperation( eViewOperation.cmdSetCameraMode, &unMode, null );
		}
		public unsafe void SetCameraModeSelect()
		{
			UInt32 unMode = 5;
			ActViewOperation( eViewOperation.cmdSetCameraMode, &unMode, null );
		}
		public unsafe void SetCameraModeWindowSelect()
		{
			UInt32 unMode = 6;
			ActViewOperation( eViewOperation.cmdSetCameraMode, &unMode, null );
		}
		public unsafe void Perspective( Boolean bFlag )
		{
			ActViewOperation( eViewOperation.cmdPerspective, &bFlag, null );
		}
		/// <summary>
		/// The enum's address is passed, so the native side reads its underlying int (values 1–10).
		/// </summary>
		public unsafe void CameraView( eCameraViewType nCameraView )
		{
			ActViewOperation( eViewOperation.cmdCameraView, &nCameraView, null );
		}
		public unsafe void ZoomIn()
		{
			ActViewOperation( eViewOperation.cmdZoomIn, null, null );
		}
		public unsafe void ZoomOut()
		{
			ActViewOperation( eViewOperation.cmdZoomOut, null, null );
		}
		/// <summary>
		/// nDelta goes through unchanged, so any scaling of wheel steps happens on the native side.
		/// </summary>
		public unsafe void MouseWheel(int nDelta)
		{
			ActViewOperation( eViewOperation.cmdMouseWheel, &nDelta , null );
		}
		public unsafe void KeyDown( int keyValue )
		{
			ActViewOperation( eViewOperation.cmdKeyDown, &keyValue, null );
		}
		public unsafe void SetVolumeSize(float fVolumeSize)
		{
			ActViewOperation( eViewOperation.cmdSetVolumeSize, &fVolumeSize, null );
		}
		public unsafe void UpdateView()
		{
			ActViewOperation( eViewOperation.cmdUpdateView, null, null );
		}
		public unsafe void UpdateVolume()
		{
			ActViewOperation( eViewOperation.cmdUpdateVolume, null, null );
		}
		/// <summary>
		/// The volume update is wrapped in save-view and load-view commands, so the saved view
		/// state is restored after cmdUpdateVolume. Plain UpdateVolume does not do this.
		/// </summary>
		public unsafe void UpdateViewEx()
		{
			SaveView();
			ActViewOperation( eViewOperation.cmdUpdateVolume, null, null );
			LoadView();
		}
		public unsafe void ZoomFitting()
		{
			ActViewOperation( eViewOperation.cmdZoomFitting, null, null );
		}
		public unsafe void ZoomWindow(POINT2D tLeftTop, POINT2D tRightBottom)
		{
			ActViewOperation( eViewOperation.cmdZoomWindow, &tLeftTop, &tRightBottom );
		}
		public unsafe void SaveView()
		{
			ActViewOperation( eViewOperation.cmdSaveView, null, null );
		}
		public unsafe void LoadView()
		{
			ActViewOperation( eViewOperation.cmdLoadView, null, null );
		}
		/// <summary>
		/// The three draw modes differ only in the face/edge flags: shade is face on and edge on,
		/// wire is face off and edge on, render is face on and edge off. The frame flag is off in
		/// all three, and one Boolean local is reused between calls.
		/// </summary>
		public unsafe void DrawModeShade()
		{
			Boolean bDoIt;
			bDoIt = true;
			ActViewOperation( eViewOperation.cmdShowFace, &bDoIt, null );
			bDoIt = true;
			ActViewOperation( eViewOperation.cmdShowEdge, &bDoIt, null );
			bDoIt = false;
			ActViewOperation( eViewOperation.cmdDrawFrame, &bDoIt, null );
		}
		public unsafe void DrawModeWire()
		{
			Boolean bDoIt;
			bDoIt = false;
			ActViewOperation( eViewOperation.cmdShowFace, &bDoIt, null );
			bDoIt = true;
			ActViewOperation( eViewOperation.cmdShowEdge, &bDoIt, null );
			bDoIt = false;
			ActViewOperation( eViewOperation.cmdDrawFrame, &bDoIt, null );
		}
		public unsafe void DrawModeRender()
		{
			Boolean bDoIt;
			bDoIt = true;
			ActViewOperation( eViewOperation.cmdShowFace, &bDoIt, null );
			bDoIt = false;
			ActViewOperation( eViewOperation.cmdShowEdge, &bDoIt, null );
			bDoIt = false;
			ActViewOperation( eViewOperation.cmdDrawFrame, &bDoIt, null );
		}
		/// <summary>
		/// Here the frame flag is sent first, then face, then edge, each from its own local, so the
		/// three values are independent.
		/// </summary>
		public unsafe void DrawModeFrame( Boolean bFlag, Boolean bFace, Boolean bEdge )
		{
			Boolean bDoIt1 = bFace;
			Boolean bDoIt2 = bEdge;
			Boolean bDoIt3 = bFlag;
			ActViewOperation( eViewOperation.cmdDrawFrame, &bDoIt3, null );
			ActViewOperation( eViewOperation.cmdShowFace, &bDoIt1, null );
			ActViewOperation( eViewOperation.cmdShowEdge, &bDoIt2, null );
		}
		public unsafe void ShowNode( Boolean bFlag )
		{
			ActViewOperation( eViewOperation.cmdShowNode, &bFlag, null );
		}
        public unsafe void ShowOcclusionNode(Boolean bFlag)
        {
			ActViewOperation( eViewOperation.cmdShowOcclusionNode, &bFlag, null );
		}
		/// <summary>
		/// Enable flag and ratio go in the two pointer slots of one command.
		/// </summary>
		public unsafe void Shrink( Boolean bFlag, float fRatio )
		{
			ActViewOperation( eViewOperation.cmdShrink, &bFlag, &fRatio );
		}
		public unsafe void SetObjectSpace()
		{
			ActViewOperation( eViewOperation.cmdSetObjectSpace, null, null );
		}
		public unsafe void SetScreenSpace()
		{
			ActViewOperation( eViewOperation.cmdSetScreenSpace, null, null );
		}
		/// <summary>
		/// Sends the same command code as SetScreenSpace but with a point in the first slot instead
		/// of null; the native side tells the two apart by that pointer.
		/// </summary>
		public unsafe void SetScreenSpaceDependOnObjectSpace(POINT3D tObjectSpacePoint)
		{
			ActViewOperation( eViewOperation.cmdSetScreenSpace, &tObjectSpacePoint, null );
		}
		public unsafe void ActiveFont(UInt32 unKey)
		{
			ActViewOperation( eViewOperation.cmdActiveFont, &unKey, null );
		}
		/// <summary>
		/// unCountPoint is always sent as 0 from here.
		/// </summary>
		public unsafe void SetLineAttr( float fWidth, COLOR tColor, UInt32 unLinePattern, Boolean bAlwaysTop )
		{
			LINE_ATTR tLineAttr;
			tLineAttr.fWidth = fWidth;
			tLineAttr.tColor = tColor;
			tLineAttr.unLinePattern = unLinePattern;
			tLineAttr.unCountPoint = 0;
			tLineAttr.bAlwaysTop = bAlwaysTop;
			ActViewOperation( eViewOperation.cmdSetLineAttr, &tLineAttr, null );
		}
		public void SetLineAttr( float fWidth, COLOR tColor, UInt32 unLinePattern )
		{
			SetLineAttr(fWidth, tColor, unLinePattern, false);
		}
		public void AddBeam( uint unKey, int nSectType, double[] aSectSizeArr, POINT2D tCentroid, POINT2D tPartialSttDP, POINT2D tPartialEndDP, double fOrientation, POINT3D tSttPt, POINT3D tEndPt, COLOR tFaceColor, COLOR tEdgeColor )
		{
			AddBeam(unKey, nSectType, aSectSizeArr, tCentroid, tPartialSttDP, tPartialEndDP, fOrientation, tSttPt, tEndPt, 0, tFaceColor, tEdgeColor);
		}
		/// <summary>
		/// Converts the size to float and passes the literal font name "None".
		/// </summary>
		public void SetFontSize( UInt32 unKey, int nSize, Boolean bBold )
		{
			SetFontSize(unKey, (float)nSize, bBold, "None");
		}
		public void SetFontSize( uint unKey, float nSize, Boolean bBold, String fontName )
		{
			FONT tFont;
			tFont.nSize = nSize;
			tFont.bBold = false;
			// A terminating NUL character is appended, while fontNameLength counts only the
			// original characters: "Arial" is sent as six characters with length 5.
			tFont.fontName = fontName + '\0';
			tFont.fontNameLength = fontName.Length;
			SetFontSizeEx( m_pWndHandle, unKey, tFont );
		}
		public unsafe void SetTextColor( COLOR tColor )
		{
			ActViewOperation( eViewOperation.cmdSetTextColor, &tColor, null );
		}
		public unsafe void SetTextAlign( eAlignType nHAlign, eAlignType nVAlign )
		{
			ActViewOperation( eViewOperation.cmdSetTextAlign, &nHAlign, &nVAlign );
		}

		// Pixel Query Operation
		/// <summary>
		/// Key of the element drawn at the pixel; unKey is left as it was when nothing is there.
		/// </summary>
		public unsafe void GetElemInfo( POINT2D tPixel, ref uint unKey )
		{
			// A ref parameter cannot have its address taken without fixed, so the value is copied
			// to a local, passed, and copied back. Because the local starts as the caller's value,
			// an unwritten result leaves unKey as it was.
			uint key = unKey;
			ActPixelQuery( ePixelQuery.qryGetElemInfo, &tPixel, &key );
			unKey = key;
		}
		public unsafe void GetElemInfomations( POINT2D sttPixel, POINT2D enfPixel, ref int size, ref uint[] unKeyList)
		{
			// Pins the caller's array by its first element, so the array must hold at least one
			// element or an IndexOutOfRangeException is thrown before the query. Its length is not
			// passed; only size goes to the native side.
			fixed (uint* p1 = &unKeyList[0])
			{
				ActPixelQuery( ePixelQuery.qryGetElemInfomations, &sttPixel, &enfPixel, ref size, p1 );
			}
        }
        public unsafe void GetElemInfomations(ref int size, ref uint[] unKeyList)
        {
            fixed (uint* p1 = &unKeyList[0])
            {
                // Same buffer contract as the overload above, but with no pixel rectangle and the
                // Ex query code.
                ActPixelQuery(ePixelQuery.qryGetElemInfomationsEx, null, null, ref size, p1);
            }
        }
		
		#region Element Tag
		public void InitializeTag()
		{
			_dicElementTag.Clear();
		}
		public void SetElementTag(uint elemKey, object tag)
		{
			// Inserts or overwrites, so a key holds only the latest tag; null tags are stored like
			// any other.
			if (_dicElementTag.ContainsKey(elemKey) == false)
				_dicElementTag.Add(elemKey, tag);
			else
				_dicElementTag[elemKey] = tag;
		}
		public bool GetElementTag(uint elemKey, out object tag)
		{
			return _dicElementTag.TryGetValue(elemKey, out tag);
		}
		/// <summary>
		/// A uint tag is wrapped in a new one-element array. A uint[] tag is returned as the same
		/// array reference, so changing it changes the stored tag. Any other tag type, or a missing
		/// key, yields null and false. An empty uint[] still returns true.
		/// </summary>
		public bool GetSRCElemKeyFromTag(uint elemKey, out uint[] srcElemKeys)
		{
			srcElemKeys = null;
			object tag;
			if (_dicElementTag.TryGetValue(elemKey, out tag))
			{
				if (tag is uint)
				{
					uint[] tempAry = new uint[1];
					tempAry[0] = (uint)tag;
					srcElemKeys = tempAry;
				}
				else if (tag is uint[])
				{
					srcElemKeys = (uint[])tag;
				}
			}
			return (srcElemKeys == null) ? false : true;
		}
		public void RemoveTagAll()
		{
			_dicElementTag.Clear();
		}
		#endregion
		#region Highlight
		/// <summary>
		/// Highlights only by changing the edge colour; the previous colour is not kept here.
		/// </summary>
		public void HighlightToElem( uint unkey, COLOR highlightColor )
		{
			this.SetEdgeColor( unkey, highlightColor );
		}

		public void AddArcWallWithOpening( uint unKey, WallStruct wallData, DoorStruct[] doors, WindowStruct[] windows, COLOR tFaceColor, COLOR tEdgeColor )
		{
		}

		/// <summary>
		/// When changeLocation is set, the opening's start is measured from the far end: for a wall
		/// length of 5000 from MathLib.Geo2D.GetDistance, distanceL 1000 and width 800, the result
		/// is 5000 - 1000 - 800 = 3200. Otherwise distanceL is returned unchanged.
		/// </summary>
		private float GetOpeningSttPt(bool changeLocation, POINT2D tSttPt, POINT2D tEndPt, float distanceL, float width)
		{
			if (changeLocation)
			{
				MathLib.Point2D sttPt = new MathLib.Point2D(tSttPt.X, tSttPt.Y);
				MathLib.Point2D endPt = new MathLib.Point2D(tEndPt.X, tEndPt.Y);
				double wallLen = MathLib.Geo2D.GetDistance(sttPt, endPt);
				return (float)(wallLen - distanceL - width);
			}
			else
			{
				return distanceL;
			}
		}

		/// <summary>
		/// Builds one polygon beam for a wall with openings. The outer contour starts at boundary
		/// point 0, takes every door's boundary points, then point 1, then either the window-aware
		/// top edge or corners 2 and 3. Windows not merged into that contour follow as separate
		/// polygons. The per-polygon point counts go to AddPolyBeam with zero offsets, orientation
		/// 0 and arc height 0.
		/// </summary>
		public void AddWallWithOpening(UInt32 unKey, WallStruct wallData, DoorStruct[] doors, WindowStruct[] windows, COLOR tFaceColor, COLOR tEdgeColor, float dHeight, int checkNum)
		{
			POINT2D centroid = wallData.GetCentroid();
			POINT3D tSttPt, tEndPt;
			wallData.GetWallLocation(out tSttPt, out tEndPt);
			POINT2D offset = new POINT2D(0, 0);
			int polyNum = 1;
			List<POINT2D> polyList = new List<POINT2D>();
			POINT2D[] bndPts = wallData.GetWallBoundaryPoints();
			// The wall boundary is read by index 0 to 3, with 0 and 1 along one edge and 2 and 3
			// closing it, so it must have at least four points.
			polyList.Add(bndPts[0]);

			if (doors != null)
			{
				// SortedDoors returns a new array sorted by distance, without zero-sized doors and
				// repeated distances, so it can be empty here.
				SortedDoors(ref doors);
				if (doors != null)
				{
					for ( int i = 0; i < doors.Length; i++)
						polyList.AddRange(doors[i].GetWallBoundaryPoints());
					// If the first door point coincides with wall corner 0 (a door flush with the
					// wall start), the corner and that door point are both removed, so the contour
					// starts at the door's second point.
					if (polyList.Count > 1)
					if ( (MathLib.GMU2D.IsZero(polyList[0].X - polyList[1].X))
						&& (MathLib.GMU2D.IsZero(polyList[0].Y - polyList[1].Y)) )
						polyList.RemoveRange(0, 2); // 문이 벽의 최좌측에 위치한경우
				}
			}

			if (doors != null)
			{
				// Likewise, if the last point added coincides with corner 1, it is dropped and
				// corner 1 is not added. Otherwise corner 1 is appended, which also covers a door
				// list that sorting left empty.
				if ((polyList.Count > 1)
					&& (MathLib.GMU2D.IsZero(polyList[polyList.Count - 1].X - bndPts[1].X))
					&& (MathLib.GMU2D.IsZero(polyList[polyList.Count - 1].Y - bndPts[1].Y)))
					polyList.RemoveAt(polyList.Count - 1); // 문이 벽의 최우측에 위치한경우
				else
					polyList.Add(bndPts[1]);
			}
			else
			{
				polyList.Add(bndPts[1]);
			}

			// Windows are sorted by DistanceL and listed in reverse order; null windows give a
			// null list.
			List<POINT2D[]> windowsList = getWindowsList(windows);
			if (windows != null)//창문이 있을때
			{
				// checkNum 0 selects the low-window path; any other value selects the high-window
				// path, which also uses dHeight.
				processWindowsEdge(ref windowsList, ref polyList, bndPts, dHeight, checkNum);
			}
			else // 창문이 없는 경우
			{				
				// Without windows, corners 2 and 3 close the outer contour directly.
				polyList.Add(bndPts[2]);
				polyList.Add(bndPts[3]);
			}

			int[] contourFaceSubElemCntArr = null;
			// The edge helpers remove every window they merge into the outline, so only the
			// remaining windows become extra polygons. For example, an 8-point outline with two
			// remaining 4-point windows gives polyNum 3, counts [8, 4, 4] and 16 points in total.
			if (windowsList != null)
			{
				polyNum = windowsList.Count + 1;
				contourFaceSubElemCntArr = new int[polyNum];
				contourFaceSubElemCntArr[0] = polyList.Count;
				for (int i = 0; i < windowsList.Count; i++)
				{
					POINT2D[] winPtAry = windowsList[i];
					polyList.AddRange(winPtAry);
					contourFaceSubElemCntArr[i + 1] = winPtAry.Length;
				}					
			}
			else
			{
				contourFaceSubElemCntArr = new int[polyNum];
				contourFaceSubElemCntArr[0] = polyList.Count;
			}
			AddPolyBeam(unKey, centroid, offset, offset, 0, tSttPt, tEndPt, 0, polyNum, contourFaceSubElemCntArr, polyList.ToArray(), tFaceColor, tEdgeColor);
			// Shrinking is then set for the Y and Z axes together (bits 16 | 256).
			SetShrinkAxis(unKey, eAxisType.AxisY | eAxisType.AxisZ);
		}

		/// <summary>
		/// Splits the wall at its sorted doors and adds each piece as its own door-free wall, with
		/// the windows that fall inside it. For example, with unKey 100 and AddWallNum 0, three
		/// pieces get keys 101, 102 and 103, which are appended to newKeyList, and AddWallNum ends
		/// at 3. doors must hold at least one valid door, because the split reads its first entry.
		/// </summary>
		public void AddLowWallWithHighOpening(UInt32 unKey, WallStruct wallData, DoorStruct[] doors, WindowStruct[] windows, COLOR tFaceColor, COLOR tEdgeColor, float dHeight, int checkNum, ref List<UInt32> newKeyList)
		{
			List<WallStruct> wallDataList = new List<WallStruct>();
			SortedDoors(ref doors);
			wallDataList = GetWallStructSplit(wallData, doors, dHeight);
			foreach (WallStruct wall in wallDataList)
			{
				WindowStruct[] splitWinStruct = GetWindowsBelongWallSplitData(wallData, wall, windows);
				AddWallNum++;
				uint unNewKey = unKey + (uint)AddWallNum;
				newKeyList.Add(unNewKey);
				
				AddWallWithOpening(unNewKey, wall, null, splitWinStruct, tFaceColor, tEdgeColor, dHeight, checkNum);
				
			}
			
		}

		/// <summary>
		/// Keeps the windows whose X range touches this piece and moves their DistanceL back by the
		/// distance from the original wall start to the piece start. A window at DistanceL 3500 on
		/// a piece starting 3000 along the wall ends up at 500. With no match, an empty array comes
		/// back rather than null, so the caller still takes its windows-present path.
		/// </summary>
		private WindowStruct[] GetWindowsBelongWallSplitData(WallStruct orgWallData, WallStruct wallSplitData, WindowStruct[] windows)
		{
			if (windows == null)
				return null;
			List<WindowStruct> wndSctDataList = new List<WindowStruct>();

			double dOrgDistance = MathLib.Geo2D.GetDistance(orgWallData.SttPt, wallSplitData.SttPt);
			POINT2D[] wallSplitBndPts = wallSplitData.GetWallBoundaryPoints();
			for (int i = 0; i < windows.Length; i++)
			{
				WindowStruct wndData = windows[i];
				POINT2D[] wndBndPts = wndData.GetBoundaryPoints();
				if (CheckWindowRange(wallSplitBndPts, wndBndPts, dOrgDistance))
				{
					float dDistance = wndData.DistanceL - (float)dOrgDistance; //rcDTBL WDST 거리 보정
					wndData.DistanceL = dDistance;
					wndSctDataList.Add(wndData);
				} 
			}

			WindowStruct[] wndData2 = new WindowStruct[ wndSctDataList.Count];
			wndData2 = wndSctDataList.ToArray();
			return wndData2;
		}

		private bool CheckWindowRange(POINT2D[] wallBndPts, POINT2D[] windowBndPts, double wallDistance)
		{
			bool CheckFlag = false;
			// The piece's span is boundary X of points 0 and 1 shifted by wallDistance. For
			// example, 0..2000 shifted by 3000 gives 3000..5000, and a window with an end X of
			// 4500 is inside. A window is kept when either end X lies in the span, bounds
			// included, so one starting at 2500 and ending at 5500 is not kept.
			float minX = wallBndPts[0].X + (float)wallDistance;
			float maxX = wallBndPts[1].X + (float)wallDistance;
			if (windowBndPts[1].X >= minX && windowBndPts[1].X <= maxX)
			{
				CheckFlag = true;
			}
			if (windowBndPts[0].X >= minX && windowBndPts[0].X <= maxX)
			{
				CheckFlag = true;
			}
			return CheckFlag;
		}
		/// <summary>
		/// First trims doors flush with either wall end, then cuts one piece per remaining door.
		/// Each pass takes the current first door, cuts from the wall's start to that door, moves
		/// the start past it, and shifts the rest of the doors back. The leftover wall is added
		/// last, so n interior doors give n + 1 pieces.
		/// </summary>
		private List<WallStruct> GetWallStructSplit(WallStruct wallData, DoorStruct[] doors, float dHeight)
		{
			List<WallStruct> splitWall = new List<WallStruct>();

			int deletedNum = DeleteLeftRightDoorInfo(ref wallData, ref doors);

			List<DoorStruct> doorList = new List<DoorStruct>();
			doorList.AddRange(doors);
			for (int i = 0, doorNum = doorList.Count; i < doorNum; i++)
			{
				// Always index 0, because the door handled in the previous pass has been removed
				// from the list.
				DoorStruct doorData = doorList[0];
				POINT2D[] doorBndPts = doorData.GetWallBoundaryPoints();
				WallStruct newWallData = GetNewWallStruct(ref wallData, doorBndPts);


				splitWall.Add(newWallData);
				doorList.Remove(doorData);

				double newWallLen = MathLib.Geo2D.GetDistance(newWallData.SttPt, newWallData.EndPt);
				// Remaining doors move back by the removed door's width plus the new piece's
				// length: a door at Distance 3000 after a 1000-long piece and an 800-wide door
				// becomes 3000 - (1000 + 800) = 1200.
				ModifyDoorsDistace(doorData.Width, (float)newWallLen, ref doorList);
				
			}
			splitWall.Add(wallData);
			return splitWall;
		}

		/// <summary>
		/// The new piece runs from the current start to the point doorBndPts[0].X along the wall,
		/// and copies thickness, top, height and eccentricities. The remaining wall then starts at
		/// doorBndPts[3].X. Both moves use the start as it was before this call, which is why the
		/// piece is built before wallData.SttPt changes.
		/// </summary>
		private WallStruct GetNewWallStruct(ref WallStruct wallData, POINT2D[] doorBndPts)
		{
			WallStruct newWallData = new WallStruct();
			POINT2D[] orgBndPts = wallData.GetWallBoundaryPoints();
			
			newWallData.SttPt = wallData.SttPt;
			newWallData.EndPt = MathLib.Geo2D.GetMovePointInLine(wallData.SttPt, wallData.EndPt, doorBndPts[0].X);
			newWallData.Thickness = wallData.Thickness;
			newWallData.FZTop = wallData.FZTop;
			newWallData.Height = wallData.Height;
			newWallData.EccSttDist = wallData.EccSttDist;
			newWallData.EccEndDist = wallData.EccEndDist;

			wallData.SttPt = MathLib.Geo2D.GetMovePointInLine(wallData.SttPt, wallData.EndPt, doorBndPts[3].X);
			return newWallData;
		}

		/// <summary>
		/// Returns 0 when no door sits at an end, 1 for a door at the start, 2 for a door at the
		/// end and 3 for both. It reads doorList[0], so doors must not be empty.
		/// </summary>
		private int DeleteLeftRightDoorInfo(ref WallStruct wallData, ref DoorStruct[] doors)
		{
			int deletedNum = 0;
			List<DoorStruct> doorList = new List<DoorStruct>();
			doorList.AddRange(doors);
			POINT2D[] orgBndPts = wallData.GetWallBoundaryPoints();

			DoorStruct doorData = doorList[0];
			POINT2D[] sttDoorBndPts = doorData.GetWallBoundaryPoints();
			if ((MathLib.GMU2D.IsZero(orgBndPts[0].X - sttDoorBndPts[0].X))
				&& (MathLib.GMU2D.IsZero(orgBndPts[0].Y - sttDoorBndPts[0].Y)))
			{
				//벽 시작점과문의 시작점이 같다면
				wallData.SttPt = MathLib.Geo2D.GetMovePointInLine(wallData.SttPt, wallData.EndPt, sttDoorBndPts[3].X);
				doorList.RemoveAt(0);
				// The wall start moved past the removed door, so the doors left shift back by its
				// width.
				ModifyDoorsDistace(doorData.Width, 0, ref doorList);
				deletedNum++;
			}
			// The boundary is read again because the start may have moved above. A lone door at
			// the wall start leaves no door to check at the end.
			orgBndPts = wallData.GetWallBoundaryPoints();
			if (doorList.Count > 0)
			{
				DoorStruct endDoorStrData = doorList[doorList.Count - 1];
				POINT2D[] endDoorBndPts = endDoorStrData.GetWallBoundaryPoints();
				if ((MathLib.GMU2D.IsZero(orgBndPts[1].X - endDoorBndPts[3].X))
					&& (MathLib.GMU2D.IsZero(orgBndPts[1].Y - endDoorBndPts[3].Y)))
				{
					//벽 끝점과 문의 끝점이 같다면
					wallData.EndPt = MathLib.Geo2D.GetMovePointInLine(wallData.SttPt, wallData.EndPt, endDoorBndPts[0].X);
					doorList.RemoveAt(doorList.Count- 1);
					deletedNum +=2;
				}
			}
			// The caller's array is replaced with the doors that are left, still in sorted order.
			doors = new DoorStruct[doorList.Count];
			doors = doorList.ToArray();
			return deletedNum;
		}

		private void ModifyDoorsDistace(float deletedDoorWidth, float deletedWallWidth, ref List<DoorStruct> doorsList)
		{
			// Each door is read out of the list, changed and written back, so the new Distance is
			// kept in the list.
			for (int i=0; i< doorsList.Count ; i++)
			{
				DoorStruct doorData = doorsList[i];
				doorData.Distance = doorData.Distance - (deletedDoorWidth + deletedWallWidth);
				doorsList[i] = doorData;
			}
		}
	
		
		//윈도우 정보 생성
		private List<POINT2D[]> getWindowsList(WindowStruct[] windows)
		{
			if (windows != null)
			{//창문이 있을때
				SortedWindows( ref windows );	// 창문리스트 원점과의 길이순으로 정렬
				List<POINT2D[]> getWindowsList = new List<POINT2D[]>();
				// Runs from the last sorted window down to the first, so the list holds the
				// largest DistanceL first: DistanceL values 500, 2000 and 3500 come out as 3500,
				// 2000, 500. The caller's array is not reordered, because only the local copy of
				// the reference is replaced.
				for (int i = windows.Length; i > 0; i--)
				{
					POINT2D[] wndBndPts = windows[i-1].GetBoundaryPoints();
					getWindowsList.Add(wndBndPts);
				}
				return getWindowsList;
			}
			return null;
		}
		
		private void processWindowsEdge( ref List<POINT2D[]> windowsList, ref List<POINT2D> polyList, POINT2D[] wallBndPts, float dHeight, int checkNum)
		{
			if (checkNum == 0)
			{
				DrawHighWallWithLowWindow(ref windowsList, ref polyList, wallBndPts);
			}
			else
			{
				DrawLowWallWithHighWindow(ref windowsList, ref polyList, wallBndPts, dHeight );
			}
		}

		/// <summary>
		/// Windows are matched to the outline by X alone through MathLib.GMU2D.IsZero on the
		/// differences. The first window whose points 0 and 3 share the X of the outline's last
		/// point is added to the outline, all four points, before the top corners.
		/// </summary>
		private void DrawHighWallWithLowWindow(ref List<POINT2D[]> windowsList, ref List<POINT2D> polyList, POINT2D[] wallBndPts)
		{
			for (int i = 0; i < windowsList.Count; i++)
			{
				POINT2D[] wndPts = windowsList[i];
				if ((MathLib.GMU2D.IsZero(polyList[polyList.Count -1].X - wndPts[0].X))
					&& (MathLib.GMU2D.IsZero(polyList[polyList.Count - 1].X - wndPts[3].X)))
				{
					polyList.AddRange(wndPts);
					windowsList.RemoveAt(i);
					break;
				}
			}
			// Corners 2 and 3 are added after any start-side window, so that window sits on the
			// lower edge of the contour.
			polyList.Add(wallBndPts[2]);
			polyList.Add(wallBndPts[3]);

			// The first window whose points 1 and 2 share corner 3's X is added after that corner
			// in the order 2, 3, 0, 1. It is removed from the list so it is not also sent as a
			// hole.
			for (int i = 0; i < windowsList.Count; i++)
			{
				POINT2D[] wndPts = windowsList[i];
				if ((MathLib.GMU2D.IsZero(wallBndPts[3].X - wndPts[1].X))
					&& (MathLib.GMU2D.IsZero(wallBndPts[3].X - wndPts[2].X)))
				{
					polyList.Add(wndPts[2]);
					polyList.Add(wndPts[3]);
					polyList.Add(wndPts[0]);
					polyList.Add(wndPts[1]);
					windowsList.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Like the low-window path, but window points that reach the top are set to dHeight. A
		/// window flush with the outline's current end replaces corner 2. Windows not touching
		/// corner 3's X are added as notches. A window at corner 3's X replaces corner 3. Every
		/// window merged this way is removed from windowsList.
		/// </summary>
		private void DrawLowWallWithHighWindow( ref List<POINT2D[]> windowsList, ref List<POINT2D> polyList, POINT2D[] wallBndPts, float dHeight )
		{
			bool isColumn = false;
			for (int i = 0; i < windowsList.Count; i++)
			{
				POINT2D[] wndPts = windowsList[i];
				if ((MathLib.GMU2D.IsZero(polyList[polyList.Count - 1].X - wndPts[0].X))
					&& (MathLib.GMU2D.IsZero(polyList[polyList.Count - 1].X - wndPts[3].X)))
				{
					polyList.Add(wndPts[0]);
					polyList.Add(wndPts[1]);
					// Point 2's Y is set to dHeight in the window's own array, which also changes
					// that array inside windowsList.
					wndPts[2].Y = dHeight;
					polyList.Add(wndPts[2]);
					windowsList.RemoveAt(i);
					isColumn = true;
					break;
				}
			}
			if (isColumn == false)
			{
				polyList.Add(wallBndPts[2]);
			}
			else
			{
				isColumn = false;
			}
			List<int> deleteIndex = new List<int>();
			for (int i = 0; i < windowsList.Count; i++)
			{
				POINT2D[] wndPts = windowsList[i];
				// A window counts as interior only when neither point 1 nor point 2 has corner 3's
				// X. Each such window adds four points, with points 3 and 2 moved to dHeight, and
				// its index is recorded.
				if ( !(MathLib.GMU2D.IsZero(wallBndPts[3].X - wndPts[1].X))
						&& !(MathLib.GMU2D.IsZero(wallBndPts[3].X - wndPts[2].X)) )
				{
					wndPts[3].Y = dHeight;
					polyList.Add(wndPts[3]);
					polyList.Add(wndPts[0]);
					polyList.Add(wndPts[1]);
					wndPts[2].Y = dHeight;
					polyList.Add(wndPts[2]);
					deleteIndex.Add(i);
					isColumn = true;
				}
			}
			if ( isColumn == true )
			{
				// Removes deleteIndex.Count entries as one block starting at the first recorded
				// index.
				windowsList.RemoveRange(deleteIndex[0], deleteIndex.Count);
				isColumn = false;
			}
			
			for (int i = 0; i < windowsList.Count; i++)
			{
				POINT2D[] wndPts = windowsList[i];
				// The window at corner 3 contributes points 3 (at dHeight), 0 and 1. If there is
				// none, corner 3 itself is added below.
				if ((MathLib.GMU2D.IsZero(wallBndPts[3].X - wndPts[1].X))
					&& (MathLib.GMU2D.IsZero(wallBndPts[3].X - wndPts[2].X)))
				{
					wndPts[3].Y = dHeight;
					polyList.Add(wndPts[3]);
					polyList.Add(wndPts[0]);
					polyList.Add(wndPts[1]);
					windowsList.RemoveAt(i);
					isColumn = true;
					break;
				}
			}
			if (isColumn == false)
			{
				polyList.Add(wallBndPts[3]);
			}
		}
		
		
		//문 리스트 x축 기준 순으로 정렬
		private void SortedDoors(ref DoorStruct[] doors)
		{
			if (doors == null)
				return;
			SortedDictionary<double, DoorStruct> doorSortList = new SortedDictionary<double, DoorStruct>();
			for (int i = 0; i < doors.Length; i++)
			{
				// Drops doors with a zero width or height, as MathLib.GMU2D.IsZero reports it.
				// Among doors with the same Distance the first one is kept. The result is sorted
				// by ascending Distance.
				if (!(MathLib.GMU2D.IsZero(doors[i].Width)) && !(MathLib.GMU2D.IsZero(doors[i].Height)) && !doorSortList.ContainsKey(doors[i].Distance))
				{
					doorSortList.Add(doors[i].Distance, doors[i]);
				}
			}
			doors = new DoorStruct[doorSortList.Values.Count];
			doorSortList.Values.CopyTo(doors, 0);
		}

		//원점과의 길이를 기준으로 순으로 정렬
		private void SortedWindows(ref WindowStruct[] windows)
		{
			if (windows == null)
				return;
			SortedDictionary<double, WindowStruct> windowSortList = new SortedDictionary<double, WindowStruct>();
			for (int i = 0; i < windows.Length; i++)
			{
				// Sorted by ascending DistanceL; a later window with the same DistanceL as an
				// earlier one is dropped.
				if (!windowSortList.ContainsKey((double)windows[i].DistanceL))
				{
					windowSortList.Add((double)windows[i].DistanceL, windows[i] );
				}
			}
			windows = new WindowStruct[windowSortList.Values.Count];
			windowSortList.Values.CopyTo(windows, 0);
		}

		
		#endregion

		#region 형상 변환
		public List<POINT3D> OffsetOf3DOutline( POINT3D centPt, List<POINT3D> outlinePtList, double scale )
		{
			List<POINT3D> resultPtList = new List<POINT3D>();

			foreach ( POINT3D point in outlinePtList )
			{
				POINT3D tempPt = new POINT3D();
				float x, y, z;

				// Scales each point about centPt by scale. For example, centre 0 and X 10 at scale
				// 1.5 gives 10*1.5 - 0 = 15, and centre 10 with X 20 at scale 0.5 gives 10*0.5 +
				// 20*0.5 = 15. An empty list gives an empty list.
				if(scale >= 1)
				{
					x = (float)(point.X * scale - centPt.X * (scale - 1));
					y = (float)(point.Y * scale - centPt.Y * (scale - 1));
					z = (float)(point.Z * scale - centPt.Z * (scale - 1));
				}
				else
				{
					x = (float)(centPt.X * (1.0 - scale) + point.X * scale);
					y = (float)(centPt.Y * (1.0 - scale) + point.Y * scale);
					z = (float)(centPt.Z * (1.0 - scale) + point.Z * scale);
				}

				tempPt = new POINT3D(x, y, z);

				resultPtList.Add( tempPt );
			}

			return resultPtList;
		}



		public List<POINT3D> GetShrinkArcPt( NORBEVIA.MathLib.Arc2D arc, double height, double scale  )
		{
			List<POINT3D> fullArcPtList = new List<POINT3D>();

			double arcAng;
			NORBEVIA.MathLib.Arc2D newArc = new NORBEVIA.MathLib.Arc2D();

			// Grows or shrinks the sweep equally at both ends. For a sweep of 90 at scale 0.9,
			// arcAng is 9, so the start moves forward 9 and the sweep becomes 90 - 18 = 72. At
			// scale 1.1 the start moves back 9 and the sweep becomes 108.
			if( scale >= 1 )
			{
				arcAng = arc.SweepAng * (scale - 1);
				newArc = new NORBEVIA.MathLib.Arc2D( arc.Center, arc.Radius, arc.StartAng - arcAng , arc.SweepAng + arcAng * 2 );
			}
			else
			{
				arcAng = arc.SweepAng * (1 - scale);
				newArc = new NORBEVIA.MathLib.Arc2D( arc.Center, arc.Radius, arc.StartAng + arcAng , arc.SweepAng - arcAng * 2 );
			}
			
			// Z values come from the fixed base 4000.0. With height 3000 and scale 0.9, top is
			// 4000 - 300 = 3700 and bottom is 4000 - 3000 + 300 = 1300; at scale 1.1 they become
			// 4300 and 700. The points are returned as start-top, end-top, start-bottom,
			// end-bottom.
			POINT3D ptSttTop= new POINT3D((float)newArc.SttPoint.x, (float)newArc.SttPoint.y, (float)(4000.0 - height * (1 - scale)  ));
			POINT3D ptEndTop= new POINT3D((float)newArc.EndPoint.x, (float)newArc.EndPoint.y, (float)(4000.0 - height * (1 - scale)  ));
			POINT3D ptSttBot= new POINT3D((float)newArc.SttPoint.x, (float)newArc.SttPoint.y, (float)(4000.0 - height + height * (1 - scale)  ));
			POINT3D ptEndBot= new POINT3D((float)newArc.EndPoint.x, (float)newArc.EndPoint.y, (float)(4000.0 - height + height * (1 - scale)  ));

			fullArcPtList.Add(ptSttTop);
			fullArcPtList.Add(ptEndTop);
			fullArcPtList.Add(ptSttBot);
			fullArcPtList.Add(ptEndBot);

			return fullArcPtList;
		}

		public List<POINT3D> OffsetOf3DOutlineOnlyZ( POINT3D centPt, List<POINT3D> outlinePtList, double scale )
		{
			List<POINT3D> resultPtList = new List<POINT3D>();

			foreach ( POINT3D point in outlinePtList )
			{
				POINT3D tempPt = new POINT3D();
				float z;

				// Same scaling as OffsetOf3DOutline but on Z only, so X and Y pass through
				// unchanged.
				if(scale >= 1)
				{
					z = (float)(point.Z * scale - centPt.Z * (scale - 1));
				}
				else
				{
					z = (float)(centPt.Z * (1.0 - scale) + point.Z * scale);
				}

				tempPt = new POINT3D(point.X, point.Y, z);

				resultPtList.Add( tempPt );
			}

			return resultPtList;
		}
		#endregion
		

		#region public enum
		/// <summary>
		/// These codes go to the native side by address through CameraView.
		/// </summary>
		public enum eCameraViewType
		{
			eFrontView		= 1,
			eBackView		= 2,
			eLeftView		= 3,
			eRightView		= 4,
			eTopView		= 5,
			eBottomView		= 6,
			eISOSWView		= 7,
			eISOSEView		= 8,
			eISONEView		= 9,
			eISONWView		= 10
		}
		/// <summary>
		/// Bit values are spaced so they can be combined with |, as AddWallWithOpening does for Y
		/// and Z.
		/// </summary>
		public enum eAxisType
		{
			AxisX = 1,
			AxisY = 16,
			AxisZ = 256,
		}
		/// <summary>
		/// Numbered 1 to 6 in order; SetTextAlign sends a horizontal and a vertical value from this
		/// one enum.
		/// </summary>
		public enum eAlignType
		{
			eLeft					= 1,
			eRight					,
			eCenter					,
			eTop					,
			eBottom					,
			eVCenter				,
		}
		/// <summary>
		/// AddBeam drops eUndefined and gives eBox and ePipe two polygons; every other value gets
		/// one.
		/// </summary>
		public enum eSectType
		{
			eUndefined = 0,
			eSolidRect = 1,
			eSolidRound = 2,
			eAngle = 3,
			eChannel = 4,
			eTSection = 5,
			eHSection = 6,
			eCross = 7,
			eBox = 8,			// 일단 Double Wall을 Porygon이 아닌 8번으로 사용하였다. 실질적으론 pipe면 2개가 나오도록(external internal)
			ePipe = 9,
			eDoubleAngle = 10,
			eDoubleChannel = 11,
			ePolygon = 12,
			eDoubleHSection = 13,
			eHTSection = 14,
		}
		#endregion
		#region public struct
		/// <summary>
		/// Passed by address to native commands as four consecutive floats, red, green, blue,
		/// alpha. Which constructor is used depends on the types of the arguments, so a value that
		/// does not match is scaled differently.
		/// </summary>
		public struct COLOR
		{
			public float R;
			public float G;
			public float B;
			public float A;		// [0~1] : [Transparent~Opaque]

			public COLOR(float fR, float fG, float fB, float fA)
			{
				R=fR;
				G=fG;
				B=fB;
				A=fA;
			}
			/// <summary>
			/// Takes 0–255 channels with full opacity: (255, 128, 0) becomes about (1, 0.502, 0,
			/// 1). The four-float form takes values on the 0–1 scale unchanged.
			/// </summary>
			public COLOR(float fR, float fG, float fB)
			{
				R = fR / 255;
				G = fG / 255;
				B = fB / 255;
				A = 1;
			} // 255기준
			/// <summary>
			/// An int alpha is read as a percent, so 50 gives 0.5. An int literal picks this
			/// overload over the four-float one: new COLOR(0.9f, 0.9f, 0.2f, 1) divides the
			/// channels by 255 and sets alpha to 0.01.
			/// </summary>
			public COLOR(float fR, float fG, float fB, int alpha)
			{
				R = fR / 255;
				G = fG / 255;
				B = fB / 255;
				A = (float)alpha /100;
			}
			/// <summary>
			/// Converts the byte channels of System.Drawing.Color, alpha included, to the 0–1
			/// scale.
			/// </summary>
			public COLOR(System.Drawing.Color color)
			{
				R = (float)color.R / 255;
				G = (float)color.G / 255;
				B = (float)color.B / 255;
				A = (float)color.A / 255;
			}
		};
		public struct POINT2D
		{
			public float X;
			public float Y;

			public POINT2D(float fX, float fY)
			{
				X=fX;
				Y=fY;
			}
		};
		public struct POINT3D{
			public float X;
			public float Y;
			public float Z;

			public POINT3D(float fX, float fY, float fZ)
			{
				X=fX;
				Y=fY;
				Z=fZ;
			}
		};
		//============================================================
		public struct BEAM
		{
			public int nSectType;
			public POINT2D tSttCentroid;
			public POINT2D tEndCentroid;
			public POINT2D tPartialSttDP;
			public POINT2D tPartialEndDP;
			public float fOrientation;
			public POINT3D tSttPt;
			public POINT3D tEndPt;
			public float fArcHeight;
			public float fShrinkRatio;
			public COLOR tFaceColor;
			public COLOR tEdgeColor;
			public int nPolygonCount;
			public float fA1, fA2, fA3, fA4, fA5, fA6, fA7, fA8;
		};
		public struct FONT
		{
			public float nSize;
			public Boolean bBold;
			public String fontName;
			public int fontNameLength;
		};
		public struct LINE_ARC
		{
			public POINT3D tCenterPt;
			public float fRadius;
			public float fSttAngle;
			public float fEndAngle;
			public int nSliceCount;
		};
		public struct LINE_ATTR
		{
			public float fWidth;
			public COLOR tColor;
			public UInt32 unLinePattern;
			public UInt32 unCountPoint;
			public Boolean bAlwaysTop;
		};
		public struct LINE_CIRCLE
		{
			public POINT3D tCenterPt;
			public float fRadius;
			public int nSliceCount;
		};
		public struct LINE_STRAIGHT
		{
			public POINT3D tSttPt;
			public POINT3D tEndPt;
		};
		public struct NODE
		{
			public POINT3D tNodePt;
			public COLOR tColor;
		};
		public struct RECTANGLE
		{
			public POINT3D tLeftTop;
			public POINT3D tRightBottom;
			public COLOR tColor;
			public UInt32 nEdgeWidth;
			public COLOR tEdgeColor;
		};
		public struct SPHERE
		{
			public POINT3D tCenPt;
			public float fRadius;
			public int nSlices;
			public int nStacks;
			public COLOR tFaceColor;
			public COLOR tEdgeColor;
		};
		public struct TEXT
		{
			public IntPtr strText;
			public POINT3D tPos;
			public float fRotAngle;
			public float fObjectSpaceScale;
		};
		public struct WALL
		{
			public POINT2D tSttPt;
			public POINT2D tEndPt;
			public float fArcHeight;
			public float fHalfThk;
			public float fZTop;
			public float fHeight;
			public float fPartialSttDP;
			public float fPartialEndDP;
			public COLOR tFaceColor;
			public COLOR tEdgeColor;
			public int nOpeningCount;
		};
		public struct WALL_OPENING
		{
			public float fW;
			public float fH;
			public float fDy;
			public float fDx;
		};
		#endregion
	}
}
