/*
 * Declares a class-only attribute holding a product name; ProductName returns an empty string in
 * place of null.
 */
using System;

namespace DravoTec.WinForms.Internal
{
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class ProductAttribute : Attribute
	{
		private readonly string productName;

		public ProductAttribute(string name) => productName = name;

		public string ProductName() => productName ?? string.Empty;
	}
}
