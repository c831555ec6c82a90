// Stand-in for the Unity engine's UI (not Unity itself): a button whose click calls what the
// scene wired to it.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            System.Action calls;

            public void AddListener(System.Action call)
            {
                calls += call;
            }

            public void Invoke()
            {
                if (calls != null)
                {
                    calls();
                }
            }
        }
    }
}
