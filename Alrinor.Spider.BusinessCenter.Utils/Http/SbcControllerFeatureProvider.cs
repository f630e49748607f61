using System;
using System.Reflection;
using Microsoft.AspNetCore.Mvc.Controllers;

namespace Alrinor.Spider.BusinessCenter.Http
{
	/// <summary>
	/// Takes as controllers only the types that derive from the given base controller.
	/// </summary>
	public sealed class SbcControllerFeatureProvider : ControllerFeatureProvider
	{
		private readonly Type _baseType;

		public SbcControllerFeatureProvider(Type baseType)
		{
			_baseType = baseType;
		}

		protected override bool IsController(TypeInfo typeInfo) =>
			base.IsController(typeInfo) && _baseType.IsAssignableFrom(typeInfo);
	}
}
