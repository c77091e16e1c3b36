/*
 * Extends ShopData with a typed template and current and maximum attribute values, which
 * subclasses set.
 */
using UnityEngine;

public abstract class ShopDataGenericity<T, ATTRIBUTE_T> : ShopData
{
	public ATTRIBUTE_T attribute { get; protected set; }

	public ATTRIBUTE_T maxAttribute { get; protected set; }

	public T template { get; protected set; }
}
