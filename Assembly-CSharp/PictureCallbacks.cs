/*
 * Callback contract receiving loaded picture textures: one for the current user, and opponent
 * pictures keyed by id.
 */
using UnityEngine;


public interface PictureCallBacks
{
	void CurrentUserPictureLoaded( Texture2D tex );
	void OpponentPictureLoaded( string id, Texture2D tex );
}
