/*
 * Assigns each public field of a type, picked by its type-table row, a delegate to a method whose
 * token is derived from that field's own token. The static constructor stores the assembly's
 * manifest module, which BindDelegates uses for both lookups.
 */
using System;
using System.Runtime.CompilerServices;
using System.Reflection;

namespace ZalbeVex.Runtime
{
	internal class DelegateBinder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BindDelegates(int typeRow)
		{
			// 33554432 is the type-definition token prefix, so typeRow is a row index in the type
			// table.
			Type type = _module.ResolveType(33554432 + typeRow);
			FieldInfo[] fields = type.GetFields();
			MethodInfo methodInfo;
			foreach (FieldInfo fieldInfo in fields)
			{
				// The method token is the field's token plus a fixed offset, so each field needs a
				// matching method or ResolveMethod throws.
				methodInfo = (MethodInfo)_module.ResolveMethod(fieldInfo.MetadataToken + 100663296);
				fieldInfo.SetValue(null, Delegate.CreateDelegate(fieldInfo.FieldType, methodInfo));
			}
		}

		internal delegate void ObjectHandler(object o);

	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public DelegateBinder()
	    {
		    RuntimeInit.Initialize();
	    }

	    [MethodImpl(MethodImplOptions.NoInlining)]
	    static DelegateBinder()
	    {
		    RuntimeInit.Initialize();
		    _module = typeof(DelegateBinder).Assembly.ManifestModule;
	    }

	    internal static Module _module;
	}
}
