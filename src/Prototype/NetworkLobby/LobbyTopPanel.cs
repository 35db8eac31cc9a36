/*
 * Shows or hides a panel by switching its child objects and its own Image. While isInGame is set,
 * Escape flips the current state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Prototype.NetworkLobby
{
    public class LobbyTopPanel : MonoBehaviour
    {
        protected Image panelImage;
        public bool isInGame;

        [SerializeField]
        protected bool isDisplayed = true;

        void Start()
        {
            panelImage = GetComponent<Image>();
        }

        void Update()
        {
            if (!isInGame)
                return;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ToggleVisibility(!isDisplayed);
            }
        }

        /// <summary>
        /// Only direct children are toggled. The panel object itself stays active, so Update keeps
        /// listening for Escape while the panel is hidden.
        /// </summary>
        public void ToggleVisibility(bool visible)
        {
            isDisplayed = visible;

            // activate all children
            foreach (Transform t in transform)
            {
                t.gameObject.SetActive(isDisplayed);
            }

            if (panelImage != null)
            {
                panelImage.enabled = isDisplayed;
            }
        }
    }
}
