using System;

namespace PdfConverter.Engines
{
	/// <summary>
	/// Marks a class as a converter engine.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class PdfConverterEngineAttribute : Attribute
	{
	}
}
