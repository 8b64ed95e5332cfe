// Stand-in for 2D Toolkit (tk2dBaseSprite, tk2dSprite, tk2dClippedSprite, tk2dTextMesh,
// tk2dSpriteAnimator, tk2dCamera, tk2dButton): sprites name their art in one shared sprite
// collection, where a name is added the first time it is set; the art itself is missing, so every
// sprite is a blank placeholder of a fixed size. A button sends its message when tapped.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dBaseSprite : MonoBehaviour
{
    /// <summary>The placeholder's size in pixels, the same for every sprite.</summary>
    public static readonly Vector3 PlaceholderSize = new Vector3(100, 100, 0);
    static readonly List<string> collection = new List<string> { "" };

    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public int spriteId;

    public void SetSprite(string name)
    {
        int id = collection.IndexOf(name);
        if (id < 0)
        {
            id = collection.Count;
            collection.Add(name);
        }
        spriteId = id;
    }

    public tk2dSpriteDefinition GetCurrentSpriteDef()
    {
        return new tk2dSpriteDefinition { name = collection[spriteId] };
    }

    /// <summary>The sprite's local bounds, trimmed area included: its size times its scale.</summary>
    public Bounds GetUntrimmedBounds()
    {
        return new Bounds(Vector3.zero, Vector3.Scale(PlaceholderSize, scale));
    }

    protected override Vector3? MeshSize { get { return Vector3.Scale(PlaceholderSize, scale); } }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite { }

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public bool Playing { get; private set; }
    public void Play() { Playing = true; }
    public void Stop() { Playing = false; }
}

public class tk2dCamera : MonoBehaviour
{
    public float ZoomFactor = 1f;
}

/// <summary>Sends messageName to targetObject when a touch ends on this object's collider.</summary>
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string messageName = "";

    void Update()
    {
        if (Input.touchCount == 0 || Input.GetTouch(0).phase != TouchPhase.Ended) return;
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit)
            && hit.collider.gameObject == gameObject)
            targetObject.SendMessage(messageName);
    }
}
