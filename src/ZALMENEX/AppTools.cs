using System;
using System.Collections;
using UnityEngine;

namespace ZALMENEX
{
	public static class AppTools
	{
		/// <summary>
		/// Runs action after seconds of game time, on a coroutine of behaviour (it stops with it).
		/// </summary>
		public static void Invoke(MonoBehaviour behaviour, float seconds, Action action)
		{
			behaviour.StartCoroutine(InvokeAfter(seconds, action));
		}

		private static IEnumerator InvokeAfter(float seconds, Action action)
		{
			yield return new WaitForSeconds(seconds);
			action();
		}
	}
}
