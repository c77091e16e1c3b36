/*
 * Base for Unity assets whose subclasses change the given SkeletonData in Apply.
 */
using UnityEngine;
namespace Spine.Unity {
	public abstract class SkeletonDataModifierAsset : ScriptableObject {
		public abstract void Apply (SkeletonData skeletonData);
	}
}
