/*
 * Sizes a camera from a reference resolution so one world unit spans pixcelsPerUnit pixels, then
 * shrinks its viewport rect so the reference aspect fits the real screen with centered bars. Reset
 * derives orthographicSize and clip planes and passes the reference aspect to Adjust; it runs on
 * enable, on Inspector edits, and every frame while update is ticked, in edit mode too.
 */
using UnityEngine;

/// <summary>
/// 2d座標で3dカメラをセットできるコンポーネント
/// たとえば1024×768の場合はorigin = new Vector2(1024, 768) pixcelsPerUnit = 1024などにして3dカメラをセットする
/// そうすると2dの座標で配置できる
/// </summary>


namespace Cross{
	[ExecuteInEditMode]
	public class Adjust3dCamera : MonoBehaviour {

		[SerializeField]
		private float pixcelsPerUnit = 100;
		[SerializeField]
		private Vector2 origin = new Vector2(450f, 800f);
		[SerializeField]
		private float nearClipPlane = 0.01f;
		[SerializeField]
		private float farClipPlane = 1000f;
		[SerializeField]
		private Camera target;

		[SerializeField]
		private float orthographicSize;
		[SerializeField]
		private bool update;

		public Vector2 Aspect {
			get {

				if (pixcelsPerUnit == 0f || orthographicSize == 0f) {
					return Vector2.zero;
				}

				// Scales origin so y is 2: origin (450, 800) at 100 per unit gives size 4 and
				// Aspect (1.125, 2); only the ratio matters downstream.
				return origin / pixcelsPerUnit / orthographicSize;
			}
		}

		void OnEnable() {
			Reset();
		}

		void OnValidate() {
			Reset();
		}

		public void Update(){
			if (update)
				Reset ();
		}

		public void Reset() {
			if (target == null)
				target = gameObject.GetComponent<Camera> ();

			// A pixcelsPerUnit of 0 is treated as 1 to avoid dividing by zero; half the height in
			// units becomes the orthographic size.
			var e = origin / (pixcelsPerUnit != 0f ? pixcelsPerUnit : 1f);
			orthographicSize = e.y * 0.5f;

			target.orthographicSize = orthographicSize;
			target.nearClipPlane = nearClipPlane;
			target.farClipPlane = farClipPlane;

			Adjust (target, Aspect.x, Aspect.y);
		}

		public static void Adjust(Camera camera, float width, float height) {

			if (camera == null) {
				Debug.Log ("cameraが設定されていません。");
				return;
			}
			// Packs width, height and the short side divided by the long side.
			System.Func<float, float, Vector3> fNormalize = delegate(float w, float h) {

				Vector3 v = Vector3.zero;

				if (w > h) {
					v.Set (w, h, (h / w));
				} else {
					v.Set (w, h, (w / h));
				}

				return v;
			};

			Vector3 v1 = fNormalize (width, height);
			Vector3 v2 = fNormalize (Screen.width, Screen.height);

			Vector2 normalizeSize = Vector2.zero;

			// For target (1.125, 2) on a 1080×2400 screen, 0.5625 > 0.45 and the screen is tall,
			// so height becomes 1080/1.125*2/2400 = 0.8 with full width.
			if (v1.z > v2.z) {
				if (v2.x > v2.y) {
					normalizeSize.Set ((v2.y / v1.y) * v1.x / v2.x, 1f);
				} else {
					normalizeSize.Set (1f, (v2.x / v1.x) * v1.y / v2.y);
				}
			} else if (v1.x > v1.y) {
				normalizeSize.Set (1f, (v2.x / v1.x) * v1.y / v2.y);
			} else if (v1.x < v1.y) {
				normalizeSize.Set ((v2.y / v1.y) * v1.x / v2.x, 1f);
			}

			// Centers the rect: a height of 0.8 gives y = 0.1, leaving equal bars above and below.
			camera.rect = new Rect ((1f - normalizeSize.x) * 0.5f, (1f - normalizeSize.y) * 0.5f, normalizeSize.x, normalizeSize.y);
		}
	}
}
