/*
 * Remembers a page's button and its previous sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class OldUIRecordVO
{
    public QCHomeUIPage PageName;
    public Button OldUI;
    public Sprite OldSprite;
}
