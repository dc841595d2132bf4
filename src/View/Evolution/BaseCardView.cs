using Alice.View.Card;
using UnityEngine;

namespace Alice.View.Evolution
{
    /// <summary>
    /// Card image of the base card in the evolution material screens.
    /// </summary>
    public class BaseCardView : MonoBehaviour
    {
        [SerializeField]
        private CardView cardView;
    }
}
