/*
 * Inspector-set text and renderer slots for one level tile's name, score and profile picture.
 */
using UnityEngine;

public class LevelTile : MonoBehaviour {
	public TextMesh _name;
	public TextMesh _score;
	public Renderer _profilePic;
	public Renderer _profilePicBG;
}
