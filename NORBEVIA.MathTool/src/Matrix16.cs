using System;

namespace  NORBEVIA.MathLib
{
	/// <summary>
	/// Matrix: Matrix structure
	/// </summary>
    public struct Matrix16
	{
		public const double tolerance = 0.000001;

		/// <summary>
		/// Fields are named row then column; with row-vector convention the translation sits in row
		/// 4 (_41.._43).
		/// </summary>
		double A11;
		double A21;
		double A31;
		double A41;
		double A12;
		double A22;
		double A32;
		double A42;
		double A13;
		double A23;
		double A33;
		double A43;
		double A14;
		double A24;
		double A34;
		double A44;

		public double _11 { get {return A11;} set {A11=value;} }
		public double _21 { get {return A21;} set {A21=value;} }
		public double _31 { get {return A31;} set {A31=value;} }
		public double _41 { get {return A41;} set {A41=value;} }
		public double _12 { get {return A12;} set {A12=value;} }
		public double _22 { get {return A22;} set {A22=value;} }
		public double _32 { get {return A32;} set {A32=value;} }
		public double _42 { get {return A42;} set {A42=value;} }
		public double _13 { get {return A13;} set {A13=value;} }
		public double _23 { get {return A23;} set {A23=value;} }
		public double _33 { get {return A33;} set {A33=value;} }
		public double _43 { get {return A43;} set {A43=value;} }
		public double _14 { get {return A14;} set {A14=value;} }
		public double _24 { get {return A24;} set {A24=value;} }
		public double _34 { get {return A34;} set {A34=value;} }
 		public double _44 { get {return A44;} set {A44=value;} }

		/// <summary>
		/// Every transform builder below starts from identity, so any earlier contents of the
		/// matrix are discarded.
		/// </summary>
		public void Identity()
		{
			A11 = 1;		A12 = 0;		A13 = 0;		A14 = 0;
			A21 = 0;		A22 = 1;		A23 = 0;		A24 = 0;
			A31 = 0;		A32 = 0;		A33 = 1;		A34 = 0;
			A41 = 0;		A42 = 0;		A43 = 0;		A44 = 1;
		}

		public Vector GetColumn1st()
		{
			return new Vector(A11,A21,A31);
		}

		public Vector GetColumn2nd()
		{
			return new Vector(A12,A22,A32);
		}

		public Vector GetColumn3rd()
		{
			return new Vector(A13,A23,A33);
		}

		/// <summary>
		/// Only the upper 3x3 part is written; the fourth row and column keep their values.
		/// </summary>
		public void SetColumn1st(Vector vector)
		{
			_11 = vector.x; _21 = vector.y; _31 = vector.z;
		}

		public void SetColumn2nd(Vector vector)
		{
			_12 = vector.x; _22 = vector.y; _32 = vector.z;
		}

		public void SetColumn3rd(Vector vector)
		{
			_13 = vector.x; _23 = vector.y; _33 = vector.z;
		}

		public void MatrixRotationX(double radian)
		{
			Identity();
			A22=System.Math.Cos(radian);
			// Entries follow the row-vector convention used by Vec3TransformCoord; a point times
			// this matrix turns (0,1,0) by +pi/2 into (0,0,1).
			A23=System.Math.Sin(radian);
			A32=-System.Math.Sin(radian);
			A33=System.Math.Cos(radian);
		}

		public void MatrixRotationY(double radian)
		{
			Identity();
			A11=System.Math.Cos(radian);
			A13=-System.Math.Sin(radian);
			A31=System.Math.Sin(radian);
			A33=System.Math.Cos(radian);
		}

		public void MatrixRotationZ(double radian)
		{
			Identity();
			A11=System.Math.Cos(radian);
			A12=System.Math.Sin(radian);
			A21=-System.Math.Sin(radian);
			A22=System.Math.Cos(radian);
		}

		public void MatrixRotationAxis(Vector V,double Angle)
		{
			Identity();

			// A zero axis leaves the identity, so the call is a no-op rather than dividing by zero
			// in Normalize.
			if(V.Equals(new Vector(0,0,0))) return;

			V= V.Normalize;
			double s = System.Math.Sin(Angle);
			double c = System.Math.Cos(Angle);
			double ic = 1-c;
			double x=V.x,y=V.y,z=V.z;
			// Rodrigues rotation written for row vectors, so the result is the transpose of the
			// column-vector form.
			A11 = ic*x*x + c;
			A12 = ic*y*x + s*z;
			A13 = ic*z*x - s*y;
			A14 = 0;
			A21 = ic*x*y - s*z;
			A22 = ic*y*y + c;
			A23 = ic*z*y + s*x;
			A24 = 0;
			A31 = ic*x*z + s*y;
			A32 = ic*y*z - s*x;
			A33 = ic*z*z + c;
			A34 = 0;
			A41 = 0;
			A42 = 0;
			A43 = 0;
			A44 = 1;



		}

		public bool MatrixInvert(Matrix16 a)
		{
			Identity();

			// Only affine matrices are accepted: _44 near 1 and a zero last column, each within
			// 0.001; otherwise false is returned and this instance is left as identity.
			if(System.Math.Abs(a._44 - 1) > 0.001f)
				return false;

			if(	System.Math.Abs(a._14) > 0.001f ||
				System.Math.Abs(a._24) > 0.001f ||
				System.Math.Abs(a._34) > 0.001f)
				return false;

			double Det =
				a._11 * (a._22 * a._33 - a._23 * a._32) -
				a._12 * (a._21 * a._33 - a._23 * a._31) +
				a._13 * (a._21 * a._32 - a._22 * a._31);

			// A singular 3x3 part gives Det 0; false is returned and this instance is left as
			// identity.
			if(Det == 0)
				return false;

			double invDet = 1/Det;

			// Inverse of the upper 3x3 as adjugate times 1/Det.
			A11 = invDet *  (a._22 * a._33 - a._23 * a._32);
			A12 = -invDet * (a._12 * a._33 - a._13 * a._32);
			A13 = invDet *  (a._12 * a._23 - a._13 * a._22);
			A14 = 0;

			A21 = -invDet * (a._21 * a._33 - a._23 * a._31);
			A22 = invDet *  (a._11 * a._33 - a._13 * a._31);
			A23 = -invDet * (a._11 * a._23 - a._13 * a._21);
			A24 = 0;

			A31 = invDet *  (a._21 * a._32 - a._22 * a._31);
			A32 = -invDet * (a._11 * a._32 - a._12 * a._31);
			A33 = invDet *  (a._11 * a._22 - a._12 * a._21);
			A34 = 0;

			// Inverse translation is minus the old translation row times the inverted 3x3, so M
			// times its inverse maps every point back.
			A41 = -(a._41 * A11 + a._42 * A21 + a._43 * A31);
			A42 = -(a._41 * A12 + a._42 * A22 + a._43 * A32);
			A43 = -(a._41 * A13 + a._42 * A23 + a._43 * A33);
			A44 = 1;

				return true;
		}

		public static Point3D Vec3TransformCoord(Point3D V, Matrix16 M)
		{
			Point3D A;
			A = new Point3D();

			double w=1;

			A.x = V.x*M._11 + V.y*M._21 + V.z*M._31 + w*M._41;
			A.y = V.x*M._12 + V.y*M._22 + V.z*M._32 + w*M._42;
			A.z = V.x*M._13 + V.y*M._23 + V.z*M._33 + w*M._43;
			// w picks up the projective column; for an affine matrix it stays 1.
			w = V.x*M._14 + V.y*M._24 + V.z*M._34 + w*M._44;

			// Divides by w; the two negations cancel, so this is A / w. A w of 0 gives infinities,
			// and the input bulge is not carried over.
			A.x = 1/-w*-A.x;
			A.y = 1/-w*-A.y;
			A.z = 1/-w*-A.z;

			return A;
		}

		/// <summary>
		/// Muliplies a Matrix by a double
		/// </summary>
		/// <param name="mat1">The matrix to muliply</param>
		/// <param name="scale">The value to multiply by</param>
		/// <returns> the product (a matrix)</returns>
		public static Matrix16 operator * (Matrix16 mat1, double scale)
		{
			return new Matrix16() 
			{

				_11 = mat1._11 * scale, _12 = mat1._12 * scale, _13 = mat1._13 * scale, _14 = mat1._14 * scale,
				_21 = mat1._21 * scale, _22 = mat1._22 * scale, _23 = mat1._23 * scale, _24 = mat1._24 * scale,
				_31 = mat1._31 * scale, _32 = mat1._32 * scale, _33 = mat1._33 * scale, _34 = mat1._34 * scale,
				_41 = mat1._41 * scale, _42 = mat1._42 * scale, _43 = mat1._43 * scale, _44 = mat1._44 * scale 
			};
		}

		/// <summary>
		/// Divides a Matrix by a double
		/// </summary>
		/// <param name="mat1">The matrix to divide</param>
		/// <param name="scale">The value to divide by</param>
		/// <returns> the quotient (a matrix)</returns>
		public static Matrix16 operator / (Matrix16 mat1, double scale)
		{
			return new Matrix16() 
			{
				_11 = mat1._11 / scale, _12 = mat1._12 / scale, _13 = mat1._13 / scale, _14 = mat1._14 / scale,
				_21 = mat1._21 / scale, _22 = mat1._22 / scale, _23 = mat1._23 / scale, _24 = mat1._24 / scale,
				_31 = mat1._31 / scale, _32 = mat1._32 / scale, _33 = mat1._33 / scale, _34 = mat1._34 / scale,
				_41 = mat1._41 / scale, _42 = mat1._42 / scale, _43 = mat1._43 / scale, _44 = mat1._44 / scale 
			};
		}

		/// <summary>
		/// Adds a pt1 and pt2 together
		/// </summary>
		/// <param name="mat1">The first Matrix</param>
		/// <param name="mat2">The second Matrix</param>
		/// <returns> the sum of the two matricies (one new Matrix)</returns>
		public static Matrix16 operator + (Matrix16 mat1, Matrix16 mat2)
		{
			return new Matrix16() 
			{
				_11 = mat1._11 + mat2._11, _12 = mat1._12 + mat2._12, _13 = mat1._13 + mat2._13, _14 = mat1._14 + mat2._14,
				_21 = mat1._21 + mat2._21, _22 = mat1._22 + mat2._22, _23 = mat1._23 + mat2._23, _24 = mat1._24 + mat2._24,
				_31 = mat1._31 + mat2._31, _32 = mat1._32 + mat2._32, _33 = mat1._33 + mat2._33, _34 = mat1._34 + mat2._34,
				_41 = mat1._41 + mat2._41, _42 = mat1._42 + mat2._42, _43 = mat1._43 + mat2._43, _44 = mat1._44 + mat2._44 
			};
		}


		/// <summary>
		/// Subtracts one Matrix from another
		/// </summary>
		/// <param name="mat1">The first matix to subtract</param>
		/// <param name="mat2">The second matrix to subtract</param>
		/// <returns> the differnece of the two Matricies (one new Matrix)</returns>
		public static Matrix16 operator - (Matrix16 mat1, Matrix16 mat2)
		{
			return new Matrix16() 
			{
				_11 = mat1._11 - mat2._11, _12 = mat1._12 - mat2._12, _13 = mat1._13 - mat2._13, _14 = mat1._14 - mat2._14,
				_21 = mat1._21 - mat2._21, _22 = mat1._22 - mat2._22, _23 = mat1._23 - mat2._23, _24 = mat1._24 - mat2._24,
				_31 = mat1._31 - mat2._31, _32 = mat1._32 - mat2._32, _33 = mat1._33 - mat2._33, _34 = mat1._34 - mat2._34,
				_41 = mat1._41 - mat2._41, _42 = mat1._42 - mat2._42, _43 = mat1._43 - mat2._43, _44 = mat1._44 - mat2._44 
			};
		}


		/// <summary>
		/// Muliplies two Matrix together
		/// </summary>
		/// <param name="mat1">The first point to muliply together</param>
		/// <param name="mat2">The seconf point to mulipity together</param>
		/// <returns> the product of the two (a new Matrix)</returns>
		public static Matrix16 operator * (Matrix16 mat1, Matrix16 mat2)
		{
			// Standard product mat1 times mat2; with row vectors, mat1 is applied first.
			return new Matrix16() 
			{
				_11 = mat1._11 * mat2._11 + mat1._12 * mat2._21 + mat1._13 * mat2._31 + mat1._14 * mat2._41,
				_12 = mat1._11 * mat2._12 + mat1._12 * mat2._22 + mat1._13 * mat2._32 + mat1._14 * mat2._42,
				_13 = mat1._11 * mat2._13 + mat1._12 * mat2._23 + mat1._13 * mat2._33 + mat1._14 * mat2._43,
				_14 = mat1._11 * mat2._14 + mat1._12 * mat2._24 + mat1._13 * mat2._34 + mat1._14 * mat2._44,
				_21 = mat1._21 * mat2._11 + mat1._22 * mat2._21 + mat1._23 * mat2._31 + mat1._24 * mat2._41,
				_22 = mat1._21 * mat2._12 + mat1._22 * mat2._22 + mat1._23 * mat2._32 + mat1._24 * mat2._42,
				_23 = mat1._21 * mat2._13 + mat1._22 * mat2._23 + mat1._23 * mat2._33 + mat1._24 * mat2._43,
				_24 = mat1._21 * mat2._14 + mat1._22 * mat2._24 + mat1._23 * mat2._34 + mat1._24 * mat2._44,
				_31 = mat1._31 * mat2._11 + mat1._32 * mat2._21 + mat1._33 * mat2._31 + mat1._34 * mat2._41,
				_32 = mat1._31 * mat2._12 + mat1._32 * mat2._22 + mat1._33 * mat2._32 + mat1._34 * mat2._42,
				_33 = mat1._31 * mat2._13 + mat1._32 * mat2._23 + mat1._33 * mat2._33 + mat1._34 * mat2._43,
				_34 = mat1._31 * mat2._14 + mat1._32 * mat2._24 + mat1._33 * mat2._34 + mat1._34 * mat2._44,
				_41 = mat1._41 * mat2._11 + mat1._42 * mat2._21 + mat1._43 * mat2._31 + mat1._44 * mat2._41,
				_42 = mat1._41 * mat2._12 + mat1._42 * mat2._22 + mat1._43 * mat2._32 + mat1._44 * mat2._42,
				_43 = mat1._41 * mat2._13 + mat1._42 * mat2._23 + mat1._43 * mat2._33 + mat1._44 * mat2._43,
				_44 = mat1._41 * mat2._14 + mat1._42 * mat2._24 + mat1._43 * mat2._34 + mat1._44 * mat2._44 
			};
		}

		/// <summary>
		/// Negates this matrix
		/// </summary>
		/// <param name="mat1">The matrix to be negated</param>
		/// <returns> the nagation of this Matrix </returns>
		public static Matrix16 operator - (Matrix16 mat1)
		{
			return new Matrix16() 
			{
				_11 = -mat1._11, _12 = -mat1._12, _13 = -mat1._13, _14 = -mat1._14,
				_21 = -mat1._21, _22 = -mat1._22, _23 = -mat1._23, _24 = -mat1._24,
				_31 = -mat1._31, _32 = -mat1._32, _33 = -mat1._33, _34 = -mat1._34,
				_41 = -mat1._41, _42 = -mat1._42, _43 = -mat1._43, _44 = -mat1._44 
			};
		}

		/// <summary>
		/// Scaling a matrix
		/// </summary>
		/// <param name="scaleX">The scale value in x</param>
		/// <param name="scaleY">The scale value in y</param>
		/// <param name="scaleZ">The scale value in z</param>
		/// <returns>A scaled matrix</returns>
		public Matrix16 MatrixScaling(double scaleX, double scaleY, double scaleZ)
		{
			// The matrix is overwritten, not combined, and the returned copy equals the new value.
			Identity();
			_11 = scaleX;
			_22 = scaleY;
			_33 = scaleZ;
			return this;
		}

		/// <summary>
		/// Translating a matrix
		/// </summary>
		/// <param name="translateX">The translate value in x</param>
		/// <param name="translateY">The translate value in y</param>
		/// <param name="translateZ">The translate value in z</param>
		/// <returns>A translated matrix</returns>
		public Matrix16 MatrixTranslate(double translateX, double translateY, double translateZ)
		{
			Identity();
			// Translation goes in the fourth row to match the row-vector convention of
			// Vec3TransformCoord.
			_41 = translateX;
			_42 = translateY;
			_43 = translateZ;
			return this;
		}
	}


}
