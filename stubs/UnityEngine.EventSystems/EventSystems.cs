// Stand-in for Unity's UnityEngine.EventSystems: the pointer-down handler interface and its event data.
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// This is empty, while Unity's PointerEventData carries the position, button and pressed
	/// object.
	/// </summary>
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}
}
