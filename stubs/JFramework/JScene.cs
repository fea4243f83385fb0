// Stand-in for the maker's in-house framework: scenes, the scene manager and the sound manager.
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

public class JScene : MonoBehaviour
{
    public virtual void OnEnable()
    {
    }

    public virtual void OnDisable()
    {
    }
}

/// <summary>
/// The scenes are its children; changing scene shows one and hides the others.
/// </summary>
public class JSceneManager : MonoBehaviour
{
    public static JSceneManager Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Activates the child scene whose object or type has that name and deactivates the others;
    /// an unknown name faults the task.
    /// </summary>
    public Task ChangeScene(string sceneName)
    {
        var scenes = Enumerable.Range(0, transform.childCount)
            .Select(i => transform.GetChild(i).GetComponent<JScene>()).Where(s => s != null).ToArray();
        var target = scenes.FirstOrDefault(s => s.name == sceneName || s.GetType().Name == sceneName);
        if (target == null)
            return Task.FromException(new InvalidOperationException("Scene not found: " + sceneName));

        JLogger.Write("[Scene]" + target.name);
        foreach (var scene in scenes.Where(s => s != target))
            scene.gameObject.SetActive(false);
        target.gameObject.SetActive(true);
        return Task.CompletedTask;
    }

    public Task ChangeScene<T>() where T : JScene => ChangeScene(typeof(T).Name);
}

/// <summary>
/// There is no audio device here: each sound is a log line.
/// </summary>
public class JSoundManager : MonoBehaviour
{
    public static JSoundManager Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void PlayBGM(string name, bool loop)
    {
        Debug.Log("[Sound]BGM:" + name);
    }

    public void PlayEffectSync(string name, float volume = 1f, int delay = 0)
    {
        Debug.Log("[Sound]Effect:" + name);
    }
}
