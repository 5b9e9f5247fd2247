/*
 * Carries a page id, a state id, friend objects of both shapes, a 4D flag string and a
 * MonoBehaviour reference.
 */
using UnityEngine;

//用于跳转ui初始化的数据
public class TransitionVO
{
    public string Connect;
    public QCHomeUIPage PageName;
    public StateID StateID;
    public QiFriend qiFriend;
    public BackQiFriendDataVO bacnqiFriend;
    public string Look4D;
    public MonoBehaviour Mono;
}
