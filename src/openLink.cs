using UnityEngine;

public class openLink : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hands the string unchanged to Application.OpenURL.
    /// </summary>
    public void openThisLink(string link)
    {
        Application.OpenURL(link);
    }
}
