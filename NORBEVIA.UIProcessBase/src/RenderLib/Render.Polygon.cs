/*
 * Each public method fills a native BEAM or WALL struct from its arguments and passes its address
 * to ActObjectManagement or ActObjectManagement3 with the command for that kind of object. Managed
 * arrays are pinned with fixed only for the length of that call, so any pointer is valid only
 * during the call. The slab, poly beam and different-section beam all go through AddPolygonMember
 * and differ only in their command and centroids.
 */
namespace NORBEVIA.UIProcess.Base.RenderLib
{
	/// <summary>
	/// The coloured forms of the polygon members (slab, polygon beam, beam with different end
	/// sections) and of the opening wall, which the shorter overloads in Render.cs call. A polygon
	/// member is sent as a BEAM of section ePolygon together with the point count of each polygon
	/// and all polygon points; an opening wall as a WALL together with its openings.
	/// </summary>
	public partial class Render
	{
		public void AddSlab( uint unKey, POINT2D tCentroid, POINT2D tPartialSttDP, POINT2D tPartialEndDP, double fOrientation, POINT3D tSttPt, POINT3D tEndPt, float fArcHeight, int nPolyCount, int[] aPointCount, POINT2D[] tPolyData, COLOR tFaceColor, COLOR tEdgeColor )
		{
			// A slab has one section, so the same centroid is passed for both ends.
			AddPolygonMember( eObjectManagement.cmdAddSlab, unKey, tCentroid, tCentroid, tPartialSttDP, tPartialEndDP, fOrientation, tSttPt, tEndPt, fArcHeight, nPolyCount, aPointCount, tPolyData, tFaceColor, tEdgeColor );
		}

		public void AddPolyBeam( uint unKey, POINT2D tCentroid, POINT2D tPartialSttDP, POINT2D tPartialEndDP, double fOrientation, POINT3D tSttPt, POINT3D tEndPt, float fArcHeight, int nPolyCount, int[] aPointCount, POINT2D[] tPolyData, COLOR tFaceColor, COLOR tEdgeColor )
		{
			AddPolygonMember( eObjectManagement.cmdAddPolyBeam, unKey, tCentroid, tCentroid, tPartialSttDP, tPartialEndDP, fOrientation, tSttPt, tEndPt, fArcHeight, nPolyCount, aPointCount, tPolyData, tFaceColor, tEdgeColor );
		}

		public void AddDiffSectPolyBeam( uint unKey, POINT2D tSttCentroid, POINT2D tEndCentroid, POINT2D tPartialSttDP, POINT2D tPartialEndDP, double fOrientation, POINT3D tSttPt, POINT3D tEndPt, float fArcHeight, int nPolyCount, int[] aPointCount, POINT2D[] tPolyData, COLOR tFaceColor, COLOR tEdgeColor )
		{
			// This is the only overload with separate start and end centroids.
			AddPolygonMember( eObjectManagement.cmdAddDiffSectPolyBeam, unKey, tSttCentroid, tEndCentroid, tPartialSttDP, tPartialEndDP, fOrientation, tSttPt, tEndPt, fArcHeight, nPolyCount, aPointCount, tPolyData, tFaceColor, tEdgeColor );
		}

		public unsafe void AddOpeningWall( uint unKey, POINT2D tSttPt, POINT2D tEndPt, float fArcHeight, float fHalfThk, float fZTop, float fHeight, float fPartialSttDP, float fPartialEndDP, int nOpeningCount, WALL_OPENING[] tOpening, COLOR tFaceColor, COLOR tEdgeColor )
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
			// A null array sends 0, and the count never exceeds the array length, so the native
			// side reads only pinned elements. For example, 5 requested with 3 openings sends 3.
			tWall.nOpeningCount = (tOpening == null) ? 0 : System.Math.Min(nOpeningCount, tOpening.Length);
			if (tWall.nOpeningCount == 0)
			{
				// With no openings, a null pointer is passed, because &tOpening[0] throws on an
				// empty array.
				ActObjectManagement( eObjectManagement.cmdAddOpeningWall, unKey, &tWall, null );
				return;
			}
			// Pinning the first element holds the whole array in place while its address is in
			// use.
			fixed (WALL_OPENING* pOpening = &tOpening[0])
			{
				ActObjectManagement( eObjectManagement.cmdAddOpeningWall, unKey, &tWall, pOpening );
			}
		}

		private unsafe void AddPolygonMember( eObjectManagement nCommand, uint unKey, POINT2D tSttCentroid, POINT2D tEndCentroid, POINT2D tPartialSttDP, POINT2D tPartialEndDP, double fOrientation, POINT3D tSttPt, POINT3D tEndPt, float fArcHeight, int nPolyCount, int[] aPointCount, POINT2D[] tPolyData, COLOR tFaceColor, COLOR tEdgeColor )
		{
			// Nothing is sent when any input is empty, because the fixed statements below take the
			// address of element 0.
			if (nPolyCount <= 0 || aPointCount == null || tPolyData == null || aPointCount.Length == 0 || tPolyData.Length == 0)
				return;

			// new BEAM() zeroes every field that is not assigned below.
			BEAM tBeam = new BEAM();
			tBeam.nSectType = (int)eSectType.ePolygon;
			tBeam.tSttCentroid = tSttCentroid;
			tBeam.tEndCentroid = tEndCentroid;
			tBeam.tPartialSttDP = tPartialSttDP;
			tBeam.tPartialEndDP = tPartialEndDP;
			tBeam.fOrientation = (float)fOrientation;
			tBeam.tSttPt = tSttPt;
			tBeam.tEndPt = tEndPt;
			tBeam.fArcHeight = fArcHeight;
			tBeam.fShrinkRatio = 1f;
			tBeam.tFaceColor = tFaceColor;
			tBeam.tEdgeColor = tEdgeColor;
			// The polygon count is capped by the number of entries in aPointCount. For example,
			// nPolyCount 3 with two entries sends 2.
			tBeam.nPolygonCount = System.Math.Min(nPolyCount, aPointCount.Length);

			// Both arrays are pinned for the one native call that reads the counts and the points.
			fixed (int* pCount = &aPointCount[0])
			fixed (POINT2D* pPoints = &tPolyData[0])
			{
				ActObjectManagement3( nCommand, unKey, &tBeam, pCount, pPoints );
			}
		}
	}
}
