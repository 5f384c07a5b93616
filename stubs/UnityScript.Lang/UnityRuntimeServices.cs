/*
 * Stand-in for UnityScript's runtime library (UnityScript.Lang): the dynamic calls that compiled
 * UnityScript makes, handed on to Boo's RuntimeServices, and the parseInt built-in.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			if (name == "length" && target is ICollection)
			{
				return ((ICollection)target).Count;
			}
			return RuntimeServices.GetProperty(target, name);
		}

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			return RuntimeServices.Invoke(target, name, args);
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value);
		}
	}
}
