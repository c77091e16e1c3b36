/*
 * Unity property attributes: one names an atlas asset field, and an abstract field-only base holds
 * shared lookup options.
 */
using System;
using UnityEngine;

namespace Spine.Unity {
	public class SpineAtlasRegion : PropertyAttribute {
		public string atlasAssetField = "";
	}

	[AttributeUsage(AttributeTargets.Field)]
	public abstract class SpineAttributeBase : PropertyAttribute {
		public string dataField = "";
		public string startsWith = "";
		public bool includeNone = true;
		public bool fallbackToTextField = false;
	}
}
