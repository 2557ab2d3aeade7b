/*
 * Splits an XProperty group name into its '!'-separated fields; both conversion steps return their
 * input unchanged, so names are stored and parsed as given.
 */
using System;

namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary>
	/// XProperty 그룹 이름을 나누고 변환하는 클래스이다.
	/// </summary>
	public class XPropNameInfo
	{
		public XPropNameInfo()
		{
		}

		public static string[] Split(string xpropName)
		{
			xpropName = ConvertToOrigin(xpropName);

			char[] s1 = {'!'};
			string[] xpropSplit;
			xpropSplit = xpropName.Split(s1);
			return xpropSplit;
		}

		private static string ConvertToOrigin(string xpropName)
		{
			return xpropName;
		}

		public static string ConvertToValidData(string xpropName)
		{
			return xpropName;
		}
	}
}
