// Stand-in for Unity's UI components (UnityEngine.UI).
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Slider : MonoBehaviour
	{
		/// <summary>
		/// Setting minValue here leaves value unclamped, unlike Unity, which re-clamps it.
		/// </summary>
		public float minValue;
		private float maxLimit = 1;
		private float current;

		public float maxValue
		{
			get { return maxLimit; }
			set
			{
				maxLimit = value;
				this.value = current;
			}
		}

		public float value
		{
			get { return current; }
			set { current = Mathf.Clamp(value, minValue, maxLimit); }
		}
	}
}
