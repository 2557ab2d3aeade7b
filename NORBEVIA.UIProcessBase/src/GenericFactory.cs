/*
 * Builds an object of a given type by reflection, looking the type up again by full name in its
 * own assembly, then calling its constructor; any failure is rethrown as a new exception whose
 * message is the caught exception's Source.
 */
using System;
using System.Reflection;

namespace NORBEVIA.UIProcess.Base
{
	public sealed class GenericFactory
	{
		static GenericFactory() 
		{
		}

		private GenericFactory() 
		{
		}

		public static object Create(Type classType) 
		{ 
			return Create(classType, null);
		}
		
		public static object Create(Type classType, object[] args) 
		{ 
			Assembly asmbly = classType.Assembly; 
			Type t = null;
			try 
			{ 
				t = asmbly.GetType(classType.FullName, true, false); 
			} 
			catch(Exception e) 
			{ 
				throw new Exception(e.Source);
			} 
			try
			{
				// A null array picks the parameterless constructor; otherwise the arguments choose
				// the matching constructor overload.
				if(args != null)
					return Activator.CreateInstance(t, args); 
				else
					return Activator.CreateInstance(t); 
			}
			catch(Exception e)
			{
				throw new Exception(e.Source);
			}
		} 
	}
}
