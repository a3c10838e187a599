/*
 * Holds references to the sprite, sprite folder and animation group assets, with no behavior of
 * its own.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UniDragon2EMTool : ScriptableObject {
	
	
	public TextAsset mSpriteAsset;
	public UnityEngine.Object mSpriteFolder;
	
	public TextAsset mAnimationGroup;
	
	
	
}
