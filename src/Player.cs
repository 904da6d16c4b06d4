/*
 * Profile record for one player, whose Data map starts null; setProfilePic only stores the
 * texture.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class Player 
{
	public string FirstName;
	public string Name;
	public string FacebookId;
	public Texture ProfilePic;
	public int Score;
	public Dictionary<string, string> Data;

	public void setProfilePic(Texture pic)
	{
		this.ProfilePic = pic;
	}
}
