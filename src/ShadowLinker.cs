/// <summary>
/// Indexes this object's children by name, keeps a projected shadow under the character, and swaps
/// shaders on the character's parts. Start or FindBiped builds the name map on first use through
/// GameObjectUtil.IterateChildren. Start then looks up Bip001, ShadowProj, ShadowCamera and eleven
/// part objects into fixed slots, and loads two shaders. Update moves the shadow objects over
/// Bip001 each frame. ChangeDiffuseShader and ChangeWBShader set one of the two shaders on the part
/// slots.
/// </summary>
public class ShadowLinker : UnityEngine.MonoBehaviour
{
    private System.Collections.Generic.Dictionary<string, UnityEngine.GameObject> m_BipedFinder;
    private UnityEngine.GameObject m_Biped001;
    private UnityEngine.GameObject m_ShadowProj;
    private UnityEngine.GameObject m_ShadowCamera;
    private UnityEngine.GameObject[] m_Material;
    private UnityEngine.Shader m_WBShader;
    private UnityEngine.Shader m_MDiffuseShader;
    private int m_ChildCount;

    /// <summary>
    /// Dictionary.Add throws if two reported children share a name, so child names must be unique.
    /// </summary>
    private void ChildCallBack(UnityEngine.GameObject child)
    {
        this.m_BipedFinder.Add(child.name, child);
        this.m_ChildCount++;
    }

    private void Start()
    {
        // The map may already exist if FindBiped was called before this Start ran.
        if (this.m_BipedFinder == null)
        {
            this.m_BipedFinder = new System.Collections.Generic.Dictionary<string, UnityEngine.GameObject>();
            GameObjectUtil.IterateChildren(base.gameObject, new GameObjectUtil.ChildHandler(this.ChildCallBack), true);
        }

        this.m_Biped001 = this.FindBiped("Bip001");
        this.m_ShadowProj = this.FindBiped("ShadowProj");
        this.m_ShadowCamera = this.FindBiped("ShadowCamera");
        // Slot order is fixed: both shader methods address parts by these indices, with Bat_00
        // last at index 10.
        this.m_Material = new UnityEngine.GameObject[11];
        this.m_Material[0] = this.FindBiped("Arm");
        this.m_Material[1] = this.FindBiped("Back_name");
        this.m_Material[2] = this.FindBiped("Back_number");
        this.m_Material[3] = this.FindBiped("Cap");
        this.m_Material[4] = this.FindBiped("Face");
        this.m_Material[5] = this.FindBiped("L_hand");
        this.m_Material[6] = this.FindBiped("Pants");
        this.m_Material[7] = this.FindBiped("R_hand");
        this.m_Material[8] = this.FindBiped("Shose");
        this.m_Material[9] = this.FindBiped("Up_body");
        this.m_Material[10] = this.FindBiped("Bat_00");
        // Shader.Find returns null when the named shader is not present in the build.
        this.m_WBShader = UnityEngine.Shader.Find("FullCount/Basic");
        this.m_MDiffuseShader = UnityEngine.Shader.Find("Mobile/Diffuse");
    }

    public void ChangeDiffuseShader()
    {
        // Assigning through renderer.material works on a per-renderer material instance, so the
        // shared material asset keeps its shader.
        this.m_Material[0].renderer.material.shader = this.m_MDiffuseShader;
        this.m_Material[1].renderer.material.shader = this.m_MDiffuseShader;
        this.m_Material[2].renderer.material.shader = this.m_MDiffuseShader;
        this.m_Material[3].renderer.material.shader = this.m_MDiffuseShader;
        this.m_Material[4].renderer.material.shader = this.m_MDiffuseShader;
        this.m_Material[5].renderer.material.shader = this.m_MDiffuseShader;
        this.m_Material[6].renderer.material.shader = this.m_MDiffuseShader;
        this.m_Material[7].renderer.material.shader = this.m_MDiffuseShader;
        this.m_Material[8].renderer.material.shader = this.m_MDiffuseShader;
        this.m_Material[9].renderer.material.shader = this.m_MDiffuseShader;

        // Index 10 is checked for null, so models without a Bat_00 object still switch shaders.
        if (this.m_Material[10] != null)
        {
            this.m_Material[10].renderer.material.shader = this.m_MDiffuseShader;
        }
    }

    public void ChangeWBShader()
    {
        this.m_Material[0].renderer.material.shader = this.m_WBShader;
        this.m_Material[1].renderer.material.shader = this.m_WBShader;
        this.m_Material[2].renderer.material.shader = this.m_WBShader;
        this.m_Material[3].renderer.material.shader = this.m_WBShader;
        this.m_Material[4].renderer.material.shader = this.m_WBShader;
        this.m_Material[5].renderer.material.shader = this.m_WBShader;
        this.m_Material[6].renderer.material.shader = this.m_WBShader;
        this.m_Material[7].renderer.material.shader = this.m_WBShader;
        this.m_Material[8].renderer.material.shader = this.m_WBShader;
        this.m_Material[9].renderer.material.shader = this.m_WBShader;

        if (this.m_Material[10] != null)
        {
            this.m_Material[10].renderer.material.shader = this.m_WBShader;
        }
    }

    public UnityEngine.GameObject FindBiped(string bipedName)
    {
        if (this.m_BipedFinder == null)
        {
            this.m_BipedFinder = new System.Collections.Generic.Dictionary<string, UnityEngine.GameObject>();
            GameObjectUtil.IterateChildren(base.gameObject, new GameObjectUtil.ChildHandler(this.ChildCallBack), true);
        }

        UnityEngine.GameObject result = null;

        // A name not in the map leaves result null, and that null is what callers receive.
        if (this.m_BipedFinder.TryGetValue(bipedName, out result))
        {
        }

        return result;
    }

    public void DetachAll()
    {
        // Needs the map built by Start or FindBiped first. The map keeps its entries after their
        // children are detached.
        foreach (System.Collections.Generic.KeyValuePair<string, UnityEngine.GameObject> current in this.m_BipedFinder)
        {
            current.Value.transform.DetachChildren();
        }
    }

    private void Update()
    {
        if (this.m_ShadowProj != null && this.m_Biped001 != null)
        {
            UnityEngine.Vector3 position = this.m_Biped001.transform.position;

            if (this.m_ShadowCamera != null)
            {
                // Example: Bip001 at (3, 1, 5) puts ShadowProj at (3, 8.6, 5) and ShadowCamera at
                // (3, 11.3, 5). Only x and z follow the bone.
                position.y = 8.6f;
                this.m_ShadowProj.transform.position = position;
                position.y = 11.3f;
                this.m_ShadowCamera.transform.position = position;
            }
            else
            {
                // Without a shadow camera, the projector sits at height 0.5 instead.
                position.y = 0.5f;
                this.m_ShadowProj.transform.position = position;
            }
        }
    }

}
