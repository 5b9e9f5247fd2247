/*
 * Holds only the NAME constant; the constructor sets nothing.
 */
using UnityEngine;

public class BackChatVO
{
    public const string NAME = "BackChatVO";
    public BackChatVO() { 
        
    }
}
