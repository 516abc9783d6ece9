using UnityEngine;

using TMPro;

namespace LayerLab.CasualGame
{
    /// <summary>
    /// Puts eggs on the panel for the player to tap, and shows how many have been tapped.
    /// </summary>
    public class PanelControlCasualGame : MonoBehaviour
    {
        public int EggCount;

        [SerializeField]
        private GameObject egg;

        [SerializeField]
        private TextMeshProUGUI eggText;

        /// <summary>
        /// Puts a copy of the egg under the panel, at a random point of the panel's rect.
        /// </summary>
        public void GenerateEgg()
        {
            var rect = this.GetComponent<RectTransform>().rect;
            var copy = Instantiate(this.egg, this.transform);
            copy.transform.localPosition = new Vector3(Random.Range(-rect.width / 2, rect.width / 2), Random.Range(-rect.height / 2, rect.height / 2));
        }

        public void UpdateEggText()
        {
            this.eggText.text = this.EggCount.ToString();
        }
    }
}
