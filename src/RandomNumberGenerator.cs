using UnityEngine;
using System.Collections.Generic;

public class RandomNumberGenerator
{
	/// <summary>
	/// count distinct random values from min up to, not including, max.
	/// </summary>
	public int[] NumberGenerator(int min, int max, int count)
	{
		List<int> values = new List<int>();
		for(int i = min; i < max; i++)
		{
			values.Add(i);
		}
		int[] numbers = new int[count];
		for(int i = 0; i < count; i++)
		{
			int pick = Random.Range(0, values.Count);
			numbers[i] = values[pick];
			values.RemoveAt(pick);
		}
		return numbers;
	}
}
