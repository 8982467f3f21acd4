// Stand-in for the Unity engine's UI (UnityEngine.UI): a slider whose value is kept within its bounds.
// Not the engine itself.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		float mValue;
		float mMin;
		float mMax = 1f;

		public float minValue
		{
			set { mMin = value; this.value = mValue; }
		}

		public float maxValue
		{
			set { mMax = value; this.value = mValue; }
		}

		public float value
		{
			get { return mValue; }
			set { mValue = Mathf.Clamp(value, mMin, mMax); }
		}
	}
}
