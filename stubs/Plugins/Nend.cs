// Stand-in for the nend ad SDK's Unity components (NendAd, NendAdBanner, NendAdIcon): no ad
// network is reached; Show and Hide print and keep whether the ad would be on screen.
using UnityEngine;

public abstract class NendAd : MonoBehaviour
{
    public bool Visible { get; private set; }

    public void Show()
    {
        Visible = true;
        Engine.Report("[nend] " + name + " shown");
    }

    public void Hide()
    {
        Visible = false;
        Engine.Report("[nend] " + name + " hidden");
    }
}

public class NendAdBanner : NendAd { }

public class NendAdIcon : NendAd { }
