// Stand-in for the engine's Camera: an orthographic camera that maps screen points to the world. Nothing is drawn.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The first live, enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = Engine.objects.Find(o => o.live && o.tag == "MainCamera" && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>x and y in pixels from the bottom left; z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfHeight = Screen.height / 2f;
			Vector3 c = transform.position;
			return new Vector3(
				c.x + (p.x - Screen.width / 2f) / halfHeight * orthographicSize,
				c.y + (p.y - halfHeight) / halfHeight * orthographicSize,
				c.z + p.z);
		}
	}
}
