using UnityEngine;
using UnityEngine.UI;
using Mirror;

public class Guest3 : MonoBehaviour
{
    /// <summary>
    /// 100 fixed slots start null; handcount is not derived from them.
    /// </summary>
    public GameObject[] cards = new GameObject[100];

    public string name;
    public int handcount;

    public GameObject deck;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
