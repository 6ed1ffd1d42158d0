/*
 * Gives the Initialize hook called by frmMain and DelegateBinder; each method and constructor here
 * has an empty body.
 */
using System.Runtime.CompilerServices;

namespace ZalbeVex.Runtime
{
	internal class RuntimeInit
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeInit()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RuntimeInit()
		{
		}

		private static bool _initialized;
	}
}
