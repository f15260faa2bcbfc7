// Stand-in for NGUI's label: it keeps the text it was given; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
