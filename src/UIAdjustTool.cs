using System.IO;
using System.Text;
using UnityEngine;
using System.Globalization;

/// <summary>
/// Applies a UI layout info file to the objects of a screen. An info file is a text asset under
/// "UIInfo/", one object a line: "path,x,y,z" sets that object's local position and
/// "path,x,y,z,sx,sy,sz" its local scale as well. LoadUIInfo reads the file of the current scene
/// ("&lt;scene&gt;_UIInfo") and looks the paths up in the scene; LoadUIInfoInObject reads a named file
/// and looks the paths up under the given object. A screen with no info file keeps its layout.
/// </summary>
public class UIAdjustTool
{
	const string UIINFO_PATH = "UIInfo/";

	public UIAdjustTool()
	{
	}

	public void LoadUIInfo()
	{
		s_LevelManager levelManager = GlobalData.GetLevelManager();
		if (levelManager == null)
			return;

		LoadUIInfoInObject(levelManager.GetCurrentScene().ToString() + "_UIInfo", null);
	}

	public void LoadUIInfoInObject(string infoName, GameObject root)
	{
		TextAsset info = Resources.Load(UIINFO_PATH + infoName) as TextAsset;
		if (info == null)
			return;

		StreamReader reader = new StreamReader(new MemoryStream(info.bytes), Encoding.UTF8);
		while (!reader.EndOfStream)
		{
			string line = reader.ReadLine();
			if (string.IsNullOrEmpty(line))
				continue;

			string[] token = line.Split(',');
			if (token.Length < 4)
				continue;

			Transform target = null;
			if (root != null)
			{
				target = root.transform.Find(token[0]);
			}
			else
			{
				GameObject obj = GameObject.Find(token[0]);
				if (obj != null)
					target = obj.transform;
			}

			if (target == null)
				continue;

			target.localPosition = new Vector3(float.Parse(token[1], CultureInfo.InvariantCulture), float.Parse(token[2], CultureInfo.InvariantCulture), float.Parse(token[3], CultureInfo.InvariantCulture));
			if (token.Length >= 7)
			{
				target.localScale = new Vector3(float.Parse(token[4], CultureInfo.InvariantCulture), float.Parse(token[5], CultureInfo.InvariantCulture), float.Parse(token[6], CultureInfo.InvariantCulture));
			}
		}
		reader.Close();
	}
}
