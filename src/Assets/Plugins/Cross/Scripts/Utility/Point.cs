/*
 * A serializable pair of integer coordinates, x and y, with no behaviour.
 */
namespace Cross {

	[System.Serializable]
	public struct Point {
		public int x;
		public int y;
	}
}
