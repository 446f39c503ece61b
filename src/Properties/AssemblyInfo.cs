using System;
using System.Runtime.CompilerServices;

namespace A
{
	public class AssemblyInfoAttribute : Attribute
	{
		public AssemblyInfoAttribute(string str)
		{
		}
	}
}
