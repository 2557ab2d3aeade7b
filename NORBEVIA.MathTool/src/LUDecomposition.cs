/*
 * Solves a square linear system A·x = b by Crout-style LU decomposition, where Upper has a unit
 * diagonal and Lower carries the pivots. SolveEquation checks sizes and copies a row-reordered
 * version of the input into A and B, fills Lower and Upper row by row, then runs forward and back
 * substitution. All working arrays are static, so each call overwrites the previous call's state.
 */
using System;

namespace NORBEVIA.MathLib
{
	public class LUDecomposition
	{
		/// <summary>
		/// Any diagonal or pivot with an absolute value below this counts as zero.
		/// </summary>
		private const double tolerance=0.0000000001;
		private static double[,] A;
		private static double[] X;
		private static double[] B;

		private static double[,] Lower;
		private static double[,] Upper;
		private static double[] Y;
		private static int N;
		

		public LUDecomposition()
		{
		}


		public static double[] SolveEquation(double[,] matrix, double[]rhs)
		{
			int varNum = matrix.GetLength(1);//the number of variables
			int eqNum = matrix.GetLength(0);//the number of equations
			if (varNum != eqNum)
				throw new Exception("Error on solving matrix by LU decompodition!\nThe number of variables does not equal the number of equations.");
			if (varNum != rhs.Length)
				throw new Exception("Error on solving matrix by LU decompodition!\nThe sizes of matrix and vector does not match each other.");

			N = varNum;
			A = new double[N,N];
			B = new double[N];
			// Must run after N is set, because the row routines loop to N.
			MakePositiveDefiniteMatrix(matrix, rhs);

			X = new double[N];

			Lower = new double[N,N];
			Upper = new double[N,N];
			Y = new double[N];

			// Row by row, with columns ascending, every entry that UPPER and LOW read is already
			// filled. Example: A=[[2,4],[1,3]] gives l00=2, l10=1, u01=2, l11=1, and b=[2,1] then
			// yields x=[1,0].
			for (int i = 0; i < N; i++)
			{
				for (int j = 0; j < N; j++)
				{
					Upper[i,j] = UPPER(i,j);
					Lower[i,j] = LOW(i,j);
				}
				if (Math.Abs(Upper[i, i]) < tolerance || Math.Abs(Lower[i, i]) < tolerance)
					throw new Exception("Error on solving matrix by LU decompodition!\nThe diagonal of decomposed matrix equals zero.");
			}

			ForwardSubstitution();
			BackSubstitution();

			// Returns a copy, since the next call overwrites X.
			return (double[])X.Clone();
		}
		private static void  MakePositiveDefiniteMatrix(double[,] matrix, double[]rhs)
		{
			// These copies keep the original row order for the rotation fallback.
			double[,] tempMatrix = (double[,])matrix.Clone();
			double[] tempRhs = (double[])rhs.Clone();
			matrix = (double[,])matrix.Clone();
			rhs = (double[])rhs.Clone();
			// Row swaps act on local copies of matrix and rhs; the temp copies are left
			// untouched until the fallback replaces the local references.
			for (int i=0;i<N;i++)
			{
				bool flag  = true;
				for(int j=0;j<N;j++)
				{
					//대각이 0이면
					if(Math.Abs(matrix[j,j]) < tolerance)
					{
						flag = false;
						for(int k=0;k<N;k++)
						{
							if(Math.Abs(matrix[k,j]) > tolerance)
							{
								//찾으면 서로의 행 바꾸기 
								if(k<j)
								{
									// A row above j is swapped in only if row j also has a nonzero
									// entry in column k, so that diagonal k stays nonzero.
									if(Math.Abs(matrix[j,k]) > tolerance)
									{
										flag = true;
										SwapRows(matrix, rhs, k,j);
										break;
									}
								}
								else
								{
									flag = true;
									SwapRows(matrix, rhs, k,j);
									break;
								}

							}
						}
					
					}
					// No row fits, so the rows are rotated up by one, and this accumulates across
					// passes: for N=3, [r0,r1,r2] becomes [r1,r2,r0].
					if(!flag)
					{
						//swap rows
						SwapRows(tempMatrix,tempRhs,0,N-1);
						for(int m = 0;m<N-2;m++)
						{
							SwapRows(tempMatrix,tempRhs,m, m+1);
						}
						matrix = (double[,])tempMatrix.Clone();
						rhs = (double[])tempRhs.Clone();
						break;
					}
				}
				// Stops after a pass in which every zero diagonal was fixed; otherwise it retries,
				// for at most N passes.
				if(flag)
					break;

			}
			// Only clones were permuted, so the caller's matrix and rhs are unchanged.
			A = (double[,])matrix.Clone();
			B = (double[])rhs.Clone();
		}
		private static void SwapRows(double[,] matrix, double[] rhs, int iFrom, int iTo)
		{

			double temp = 0;
			for(int i=0 ; i < N;i++)
			{
				temp = matrix[iTo,i];
				matrix[iTo,i] = matrix[iFrom,i];
				matrix[iFrom,i] = temp;
			}
			temp = rhs[iTo];
			rhs[iTo] = rhs[iFrom];
			rhs[iFrom] = temp;
		}
		private static double UPPER(int i,int j)
		{

			if(i==j)//U의 대각행렬이면 1이어야함
			{
				return 1;
			}
			if(i > j)
			{
				return 0;
			}

			if(i == 0)
			{
				return A[0, j]/A[0,0];
			}
			else
			{
				double tmp = 0;
				for(int k=0;k<i;k++)
				{
					tmp += Lower[i,k] * Upper[k,j];
				}
				// u_ij = (a_ij − Σ l_ik·u_kj) / l_ii, using Lower[i,i] filled earlier in the same
				// row.
				return (A[i,j]-tmp)/Lower[i,i];
			}
		}
		/// <summary>
		/// Here j is the row and i the column.
		/// </summary>
		private static double LOW(int j,int i)
		{

			if(i == 0)//Atmp Col 0
			{
				// l_j0 = a_j0, because u_00 is 1.
				return A[j,0];
			}
			if(i > j)
			{
				return 0;
			}
			if(j == i)
			{
				double dtmp=0;
				for(int k=0;k<i;k++)
				{
					dtmp+= Lower[i,k]*Upper[k,i];
				}
				return (A[i,i]-dtmp);
			}
			{
				double dtmp=0;
				for(int k=0;k<i;k++)
				{
					dtmp+= Lower[j,k]*Upper[k,i];
				}
				return (A[j,i]-dtmp);
			}
		}
		private static void ForwardSubstitution()
		{
			//FORWARD SUBSTITUTION
			for (int i=0; i<N; i++)
			{
				double tmp = 0;
				if(i==0)
				{
					// Solves L·y = b from the top row down.
					Y[0]=B[0]/Lower[0, 0];
				}
				else{
					for(int k=0; k<i;k++)
					{
						tmp += Lower[i,k] * Y[k];
					}
					Y[i]=(B[i]-tmp)/Lower[i,i];
				}
			}
		}
		private static void BackSubstitution()
		{
			//BACKWARD SUBSTITUTION
			for (int i=N-1; i>=0; i--)
			{
				if(i==N-1)
				{
					// Solves U·x = y from the bottom row up; Upper[i,i] is 1, so the division has
					// no effect.
					X[i]=Y[i]/Upper[i, i];
				}
				else
				{
					double tmp = 0;
					for(int k=i;k<N-1;k++)
					{
						tmp+=Upper[i,k+1] * X[k+1];
					}
					X[i]=(Y[i]-tmp)/Upper[i,i];
				}
			}
		}
	}
}
