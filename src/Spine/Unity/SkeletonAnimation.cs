/*
 * Declares a callback type that takes an ISkeletonAnimation and returns nothing.
 */
using UnityEngine;

namespace Spine.Unity {
	public delegate void UpdateBonesDelegate (ISkeletonAnimation animated);
}
