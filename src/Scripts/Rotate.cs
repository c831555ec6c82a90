using UnityEngine;

public class Rotate : MonoBehaviour
{
    public Animator direction;

    public bool clockwise;

    public Material clock;
    public Material counter;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Renderer>().material = clock;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The flag, the material and the Animator's Clockwise bool toggle together. With clockwise
    /// true the counter material shows; Start begins on clock.
    /// </summary>
    public void changeDirection()
    {
        clockwise = !clockwise;
        if (clockwise)
        {
            
            GetComponent<Renderer>().material = counter;
            
        }
        else {
            

            GetComponent<Renderer>().material = clock;
        }
        direction.SetBool("Clockwise", !direction.GetBool("Clockwise"));
    }
}
