using UnityEngine;
using System.Collections;

/// <summary>
/// Scrolls a text and its copy, placed a gap after it, leftwards as one marquee.
/// </summary>
public class MarqueeHandler
{
	public static void SetDummuyMissionPosition(Transform dummy, Transform text, float gap)
	{
		dummy.localPosition = text.localPosition + new Vector3(gap, 0, 0);
	}

	/// <summary>
	/// A text longer than maxChars scrolls with its copy at offset units a second, each wrapping round
	/// behind the other; a shorter or missing one stays still.
	/// </summary>
	public static IEnumerator TextMovement(GameObject text, GameObject dummy, Vector3 dummyStart, string value, int maxChars, float offset)
	{
		if(value == null)
			value = string.Empty;
		if(value.Length <= maxChars)
			yield break;

		Vector3 textStart = text.transform.localPosition;
		float period = dummyStart.x - textStart.x;
		while(text != null && dummy != null)
		{
			Scroll(text.transform, textStart.x, period, offset);
			Scroll(dummy.transform, textStart.x, period, offset);
			yield return null;
		}
	}

	static void Scroll(Transform item, float startX, float period, float speed)
	{
		Vector3 position = item.localPosition - new Vector3(speed * Time.deltaTime, 0, 0);
		if(position.x <= startX - period)
		{
			position.x += 2 * period;
		}
		item.localPosition = position;
	}
}
