/*
 * Lists game states; Undefined is 0, so an unset value reads Undefined, and the others run 1 to 6.
 */
using UnityEngine;

public enum GameStateType {
	Undefined = 0,
	Loading,
	Lobby,
	Editor,
	Prime,
    Tutorial,
    Island,
}
