/*
 * Marker attribute with no data that may be applied only to methods.
 */
using System;

namespace sdpApi1.Proxy
{
	[AttributeUsage(AttributeTargets.Method)]
	internal class ConfigValueSetterAttribute : Attribute
	{	
		public ConfigValueSetterAttribute()
		{
		}
	}
}
