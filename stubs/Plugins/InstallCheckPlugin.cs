// Stand-in for the install-check plug-in: asks the device stand-in whether a package is
// installed (only the packages its setting lists are).
using UnityEngine;

public class InstallCheckPlugin : MonoBehaviour
{
    public bool isInstalled(string packageName)
    {
        return AndroidDevice.InstalledPackages.Contains(packageName ?? "");
    }
}
