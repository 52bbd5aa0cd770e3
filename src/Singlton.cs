/// <summary>
/// Creates one shared T per type argument on the first read of I, then returns that same instance
/// on later reads.
/// </summary>
public class Singlton<T> where T : class, new()
{
    private static T Instance
    {
        get;
        set;
    }

    public static T I
    {
        get
        {
            if (Singlton<T>.Instance == null)
            {
                Singlton<T>.Instance = System.Activator.CreateInstance<T>();
            }

            return Singlton<T>.Instance;
        }
    }
}
