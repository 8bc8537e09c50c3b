/*
 * Reflection helpers that read the declared type or the current value of a member.
 */
using System;
using System.Reflection;
using UnityEngine;

public static class ReflectionsUtils
{
	/// <summary>
	/// Events yield their handler type, methods their return type, fields and properties their
	/// declared type.
	/// </summary>
	public static Type GetUnderlyingType(this MemberInfo member) {
		switch (member.MemberType) {
			case MemberTypes.Event:
				return ((EventInfo)member).EventHandlerType;
			case MemberTypes.Field:
				return ((FieldInfo)member).FieldType;
			case MemberTypes.Method:
				return ((MethodInfo)member).ReturnType;
			case MemberTypes.Property:
				return ((PropertyInfo)member).PropertyType;
			default:
				// Constructors, nested types and other member kinds are rejected.
				throw new ArgumentException
				(
				"Input MemberInfo must be if type EventInfo, FieldInfo, MethodInfo, or PropertyInfo"
				);
		}
	}
	
	/// <summary>
	/// Reads the value of a field or property on forObject; pass null for static members.
	/// </summary>
	public static object GetValue(this MemberInfo memberInfo, object forObject) {
		if (memberInfo.MemberType == MemberTypes.Field) {
			return ((FieldInfo)memberInfo).GetValue(forObject);
		}
		else if (memberInfo.MemberType == MemberTypes.Property) {
			// A null index argument reads the property as non-indexed.
			return ((PropertyInfo)memberInfo).GetValue(forObject, null);
		}
		else {
			// Events, methods and all other member kinds throw here.
			throw new NotImplementedException();
		}
	}
}
