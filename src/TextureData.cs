/*
 * Loads a comma-separated texture definition list from the TextureDefine resource into a
 * dictionary keyed by ID. Initialize must run before Find.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class TEXTURE_DATA
{
	public uint m_ID;
	public string m_Name;
	public string m_Folder;
	public string[] m_TextureName;
	public TEXTURE_DATA ()
	{
		// Seven slots, indexed by mesh value and filled by LoadData.
		this.m_TextureName = new string[7];
	}
	~TEXTURE_DATA ()
	{
		this.m_TextureName = null;
	}
}
public class TextureData
{
	private Dictionary<uint, TEXTURE_DATA> m_TDataDictionary;
	public TextureData ()
	{
	}
	~TextureData ()
	{
	}
	public bool Initialize ()
	{
		this.m_TDataDictionary = new Dictionary<uint, TEXTURE_DATA>();
		bool result = this.LoadData();
		return result;
	}
	public bool LoadData ()
	{
		// Returns false only when the resource is missing; malformed lines throw instead.
		TextAsset textAsset = Resources.Load("TextureDefine") as TextAsset;
		if (textAsset == null)
		{
			return false;
		}
		MemoryStream memoryStream = new MemoryStream(textAsset.bytes);
		StreamReader streamReader = new StreamReader(memoryStream, Encoding.UTF8);
		string line = null;
		while (!streamReader.EndOfStream)
		{
			line = streamReader.ReadLine();
			// Each line holds an ID, a name, a folder, then one texture name per mesh value from
			// eTM_START up to 6. Extra fields are ignored, a short line or non-numeric ID throws,
			// and a repeated ID throws on Add.
			string[] fields = line.Split(new char[]
			{
				','
			});
			int index = 0;
			TEXTURE_DATA textureData = new TEXTURE_DATA();
			textureData.m_ID = uint.Parse(fields[index++]);
			textureData.m_Name = fields[index++];
			textureData.m_Folder = fields[index++];
			for (TEXTURE_MESH mesh = TEXTURE_MESH.eTM_START; (int)mesh < 7; mesh++)
			{
				textureData.m_TextureName[(int)mesh] = fields[index++];
			}
			this.m_TDataDictionary.Add(textureData.m_ID, textureData);
		}
		streamReader = null;
		memoryStream = null;
		return true;
	}
	public bool Find (uint ID, out TEXTURE_DATA tData)
	{
		return this.m_TDataDictionary.TryGetValue(ID, out tData);
	}
}
