/*
 * Shows localized text on a sibling Text component: Awake loads the string for _id from
 * TextDataManager, and the Text setter stores a value and pushes it to the component. Changing ID
 * after Awake does not refresh the displayed text.
 */
using UnityEngine;
using UnityEngine.UI;

public class QCText : MonoBehaviour
{

    [SerializeField]
    int _id;
    public int ID
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }
    [SerializeField]
    string _text;
    public string Text
    {
        get
        {
            return _text;
        }
        set
        {
            _text = value;
            Text text = GetComponent<Text>();
            if (text != null)
            {
                text.text = value;
            }
        }
    }

    void Awake()
    {
        Text text = GetComponent<Text>();
        if (text != null)
        {
            text.text = TextDataManager.Instance.GetText(_id);
        }
    }
}
