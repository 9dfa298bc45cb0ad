/*
 * A module-level attribute that carries one integer Version, which is set by the constructor and
 * read-only afterwards.
 */
using System;

namespace System.Runtime.CompilerServices
	{
	[System.AttributeUsage(System.AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
	sealed class RefSafetyRulesAttribute : Attribute
		{
		public readonly int Version;

		public RefSafetyRulesAttribute(int d) => Version = d;
		}
	}
