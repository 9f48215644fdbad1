// Stand-in for Boo.Lang.Runtime.RuntimeServices, the Boo runtime helpers that the converted scripts call.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Sets a field or a property of target by name.</summary>
		public static void SetProperty(object target, string name, object value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			PropertyInfo property = target.GetType().GetProperty(name, flags);
			if (property != null) { property.SetValue(target, value); return; }
			FieldInfo field = target.GetType().GetField(name, flags);
			if (field == null) throw new MissingMemberException(target.GetType().Name, name);
			field.SetValue(target, value);
		}
	}
}
