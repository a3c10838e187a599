/*
 * Holds the data classes that a DragonBones-style skeleton JSON is mapped onto by OOLitJson's
 * JsonMapper in GetUniDragonFile. A file holds armatures, and each armature holds bones, skins and
 * animations. Skins nest slots, which nest displays, and animations nest timelines, which nest
 * frames. The field names double as the JSON keys the mapper fills.
 */
using UnityEngine;
using System.Collections.Generic;

public class DragonColorTransform{
	
	/// <summary>
	/// Each offset and multiplier defaults to 100, and a frame keeps these values when its JSON
	/// gives none.
	/// </summary>
	public float rO = 100.0f;
	public float gO = 100.0f;
	public float bO = 100.0f;
	public float aO = 100.0f;
	public float rM = 100.0f;
	public float gM = 100.0f;
	public float bM = 100.0f;
	public float aM = 100.0f;
}

public class DragonTransform
{
	public float scX;
	public float scY;
	public float x;
	public float skX;
	public float y;
	public float skY;
	
	public float pX;
	public float pY;
	
	public override string ToString ()
	{
		// The text is concatenated before it reaches string.Format, so it holds no placeholders.
		return string.Format ("x:" + x + "  y:" + y + "  scX:" + scX + "  scY:" + scY + "  skX:" + skX + "  skY" + skY);
	}
}

public class DragonDisplay
{
	public string  type;
	public DragonTransform transform;
	public string name;
}

public class DragonSlot
{
	public List<DragonDisplay> display;
	public int z;
	public string parent;
	public string name;
}

public class DragonSkin
{
	public List<DragonSlot> slot;
	public string name;
}

public class DragonBone
{
	public DragonTransform transform;
	public string name;
}

public class DragonFrame
{
	/// <summary>
	/// Frames start with both objects already created, so they are never null. The transform in
	/// DragonBone and DragonDisplay is not created up front, so it stays null unless the JSON
	/// supplies it.
	/// </summary>
	public DragonTransform transform = new DragonTransform();
	public DragonColorTransform colorTransform = new DragonColorTransform();
	public float z;
	public float tweenEasing;
	public int duration;
	public int displayIndex;
}

public class DragonTimeLine
{
	public float scale;
	public float offset;
	public string name;
	public List<DragonFrame> frame;
	
}

public class DragonAnimation
{
	public int duration;
	public string tweenEasing;
	public int loop;
	public float scale;
	public float fadeInTime;
	public string name;
	public List<DragonTimeLine> timeline;
}


public class DragonArmature
{
	public List<DragonBone> bone;
	public List<DragonSkin> skin;
	public List<DragonAnimation> animation;
	public string name;
}

public class UniDragonFile
{
	public List<DragonArmature> armature;
	public double version;
	public string name;
	public int frameRate;
	
	public static UniDragonFile GetUniDragonFile(string text)
	{
		
		return OOLitJson.JsonMapper.ToObject<UniDragonFile>(text);
	}
	
}
