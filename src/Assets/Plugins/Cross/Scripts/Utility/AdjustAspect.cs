/*
 * Letterboxes or pillarboxes a camera so that a fixed width:height area, 9:16 by default, fills
 * the screen along one axis and is centred along the other. The component recomputes the camera's
 * viewport rect when it is enabled or its fields change in the Inspector, in edit mode as well.
 * The static Adjust overloads do the same work for any Camera or GameObject, and all of them end
 * in the Camera version.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// Cameraのアスペクト比調整
[ExecuteInEditMode]
public class AdjustAspect : MonoBehaviour {
  public const float Width = 9f;
  public const float Height = 16f;

  public float width = Width;

  public float height = Height;

  public Camera target;

  void OnEnable() { Reset(); }
  void OnValidate() { Reset(); }

  void Update() {
  }

  public void Reset() {
      // With no camera assigned, the Camera on the same GameObject is used. If there is none,
      // Adjust logs a message and returns.
      if(target == null) { target = gameObject.GetComponent<Camera>(); }
      Adjust(target, width, height);
  }

  Vector2 oldScreenSize;

  /// <summary>
  /// Example with 9:16: on a 1080x2400 portrait screen, vp.z 0.5625 exceeds ss.z 0.45 and the
  /// screen is portrait, so r = (1, 1080/9*16/2400) = (1, 0.8) and the rect is (0, 0.1, 1, 0.8),
  /// with bars at top and bottom. On a 1920x1080 screen, r.x = 1080/16*9/1920 ≈ 0.316, so the bars
  /// are at the sides.
  /// </summary>
  public static void Adjust(Camera camera, float width, float height) {
      if(camera == null) {
          Debug.Log("cameraが設定されていません。");
          return;
      }
      //vpは指定した値。横と縦の比で、縦が長い、横が長い、縦横が同じ、という判定するために使う。比は小数の形に変えておく。
      Vector3 vp = Vector3.zero;
      // The z component is the shorter side over the longer side. It is 1 for a square and below 1
      // otherwise, so it compares shapes regardless of orientation.
      if(width > height) {
          vp.Set(width, height, height/width);
      } else {
          vp.Set(width, height, width/height);
      }
      //ssは端末のスクリーンサイズ。横と縦の比で、縦が長い、横が長い、縦横が同じ判定。
      Vector3 ss = Vector3.zero;
      // The screen sizes are cast to float so the ratio is not truncated by integer division.
      if(Screen.width > Screen.height) {
          ss.Set(Screen.width, Screen.height, (float)Screen.height/(float)Screen.width);
      } else {
          ss.Set(Screen.width, Screen.height, (float)Screen.width/(float)Screen.height);
      }
      //最終的にカメラのrectにいれる値を格納する変数。
      Vector2 r = Vector2.zero;
      //vp.z > ss.z のときは端末画面のほうが指定の縦横比より細長いので、それを補正する計算になる。
      if(vp.z > ss.z) {
          //vp.zの式では「縦＜横」にはなることはないから、指定縦横比は「縦横同じ」「横長」、端末縦横比も「縦横同じ」「横長」の４パターンになる。
          //縦横比を数値にしたから、だいたいの感じはわかると思う。
          if(ss.x > ss.y) {
              //この式はだめだめだとおもうけども、すくなくともここから下では両方横長になっているから、サイズはかわらず「横気味」にしないといけない。
              r.Set((ss.y / vp.y*vp.x / ss.x), 1);
          } else {
              //ここにくるときは指定の値がどんな値であったとしても、スクリーンは縦長になっている。
              r.Set(1, (ss.x / vp.x*vp.y / ss.y));
          }
      } else if(vp.x > vp.y) {
          //ここは指定の値が横長の時。
          r.Set(1, (ss.x / vp.x*vp.y / ss.y));
      } else if(vp.x < vp.y) {
          //ここは指定の値が縦長の時。
          r.Set((ss.y / vp.y*vp.x / ss.x), 1);
      }

      //得たものをカメラのrect座標に
      camera.rect = new Rect((1 - r.x)*0.5f, (1 - r.y)*0.5f, r.x, r.y);
  }

  public static void Adjust(Camera camera) {
      if(camera == null) {
          Debug.Log("cameraが設定されていません。");
          return;
      }
      // Uses the 9:16 constants, not any component's width and height fields.
      Adjust(camera, Width, Height); // 配置最大を収める
  }

  public static void Adjust(GameObject camera) {
      if(camera == null) {
          Debug.Log("cameraが設定されていません。");
          return;
      }
      Camera c = camera.GetComponent<Camera>();
      if(c == null) {
          Debug.Log("gameObjectにCameraのComponentが付いていません。");
          return;
      }
      // Passes the GameObject on to the overload that takes sizes, which looks up the Camera
      // again.
      Adjust(camera, Width, Height); // 配置最大を収める
  }

  public static void Adjust(GameObject camera, float width, float height) {
      if(camera == null) {
          Debug.Log("cameraが設定されていません。");
          return;
      }
      Camera c = camera.GetComponent<Camera>();
      if(c == null) {
          Debug.Log("gameObjectにCameraのComponentが付いていません。");
          return;
      }

      Adjust(c, width, height);
  }
}
