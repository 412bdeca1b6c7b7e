/*
 * Unity component whose bekle coroutine only pauses five seconds, then ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bekleme : MonoBehaviour
{
    public virtual IEnumerator bekle()
    {
        yield return new WaitForSeconds(5f);
    }
    public virtual void Main()
    {
    }
}
