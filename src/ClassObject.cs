/// <summary>
/// Base for non-MonoBehaviour objects that report an integer class type.
/// </summary>
public abstract class ClassObject
{
	public abstract int GetClassType();
	
	protected ClassObject()
	{		
	}
}
