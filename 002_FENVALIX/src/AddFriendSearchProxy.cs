/*
 * Turns a selected user id into a SendAddFriendVO. It finds that user in AppProxy's last search
 * result by buddyUserId and maps the user's BeLongApp label to app id 6, 7 or 9 for three fixed
 * labels; any other label leaves appid unset by this method. The given id is copied into userId
 * unchanged.
 */
using System;
using PureMVC.Patterns;
using UnityEngine;

public class AddFriendSearchProxy : Proxy {
    public new const string NAME = "AddFriendSearchProxy";
    public AddFriendSearchProxy (string NAME = "", object data = null) : base (NAME, data) { }
    public SendAddFriendVO GetSearchFriendData (string id) {
        DebugConsole.Log (id);

        SendAddFriendVO sendaddfriendvo = new SendAddFriendVO ();
        QiFriend qifriend = AppProxy.instance.backSearchFriends.ResultList.Find ((QiFriend item) => {
            return item.buddyUserId.Equals (id); });
        if (qifriend.BeLongApp == "琦友") {
            sendaddfriendvo.appid = 6;
        }
        if (qifriend.BeLongApp == "琦商") {
            sendaddfriendvo.appid = 7;
        }
        if (qifriend.BeLongApp == "琦房") {
            sendaddfriendvo.appid = 9;
        }
        sendaddfriendvo.userId = id;
        return sendaddfriendvo;
    }

}
