/*
 * Shows one level entry. UpdateInfo pushes a Level's index, name, star count and lock state into
 * the widgets through write-only properties, and rewires the background button to report that
 * index through OnClickLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevel : MonoBehaviour
{
    [SerializeField]
    private Button btnBg;

    [SerializeField]
    private Image imgLock;

    [SerializeField]
    private Image[] imgStars;

    public System.Action<int> OnClickLevel;

    [SerializeField]
    private Text txtLevel;

    [SerializeField]
    private Text txtName;

    public int Star
    {
        set
        {
            // Hides all stars first. Only a count from 1 to the array length then shows the first
            // value stars; for example, 2 of 3 shows indices 0 and 1.
            foreach (Image star in imgStars)
            {
                star.gameObject.SetActive(false);
            }
            if (value > 0 && value <= imgStars.Length)
            {
                for (int i = 0; i < imgStars.Length; i++)
                {
                    imgStars[i].gameObject.SetActive(value > i);
                }
            }
        }
    }

    public bool Lock
    {
        set
        {
            imgLock.gameObject.SetActive(value);
        }
    }

    public string Name
    {
        set
        {
            txtName.text = value;
        }
    }

    public int Level
    {
        set
        {
            // Zero or negative values leave the previous text.
            if (value > 0)
            {
                txtLevel.text = value.ToString();
            }
        }
    }

    public void UpdateInfo(Level lev)
    {
        Level = lev.Index;
        Name = lev.Name;
        Star = lev.Star;
        Lock = lev.Lock;
        // Clearing listeners stops handlers piling up when the entry is reused.
        btnBg.onClick.RemoveAllListeners();
        btnBg.onClick.AddListener(()=> 
        {
            if(OnClickLevel != null)
            {
                OnClickLevel(lev.Index);
            }            
        });
    }
}
