/*
 * Loads an assembly from raw bytes and looks up a type in it by its full name.
 */
using UnityEngine;
using System.Reflection;
using System;

namespace veltelix
{
	class AssemblyUtil{

		public AssemblyUtil(){
		}

		public static Assembly assetToAssembly(byte[] dll){
			return Assembly.Load(dll);
		}

		/**
		 *  @param className full type name
		 */
		public static Type TypeAddObject(string className,Assembly assembly){
			if(className == null || className.Length <1 || assembly == null){
				// Bad arguments are only logged; the lookup still runs, and any exception it
				// throws is logged and gives null.
				Logger.Error("AssemblyUtil.TypeAddObject(),args Error");
			}

		 	try{
				// Assembly.GetType returns null when no type has that name.
				return assembly.GetType(className);
		 	}catch(Exception e){
				Logger.Error(e);
			}
			return null;
		}
	}
}
