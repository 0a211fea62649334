/*
 * Extension that appends any number of items to a List in one call.
 */
using System.Collections.Generic;

public static class ListExtensions
{
	public static void AddMany<T>(this List<T> liste, params T[] elements)
	{
		liste.AddRange(elements);
	}
}
