using System.Collections;
using UnityEngine;

public class KeyBinding : MonoBehaviour
{
    public keyType keyName;
    public KeyCode thisKey;

    // The button's OnClick: the next key pressed becomes the binding.
    public void ChangeKey()
    {
        StartCoroutine(waitForKey());
    }

    IEnumerator waitForKey()
    {
        // Skip the frame of the click itself.
        yield return new WaitForSeconds(0);
        while (true)
        {
            foreach (KeyCode key in System.Enum.GetValues(typeof(KeyCode)))
            {
                if (Input.GetKeyDown(key))
                {
                    thisKey = key;
                    KeyBindingManager.singleton.UpdateDictionary(keyName, key);
                    yield break;
                }
            }
            yield return new WaitForSeconds(0);
        }
    }
}
