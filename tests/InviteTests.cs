/*
 * Checks the friend-invite popup. Popup builds it inactive and tagged, with a row prefab whose
 * children are an avatar image, a name text and a check toggle in that order, plus a friends
 * container, a check-all toggle and an FB_Controller. Rows queued with CreateOBJ appear under the
 * container once the popup is switched on. The tests then toggle and click rows and read the
 * chosen ids back from the controller.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InviteTests
{
    static invitePop Popup()
    {
        GameObject popup = Scene.Inactive("invite");
        popup.tag = "invite";
        var invite = popup.AddComponent<invitePop>();
        invite.Prefab = new GameObject("row") { prefab = true };
        Scene.Child(invite.Prefab.transform, "avatar").AddComponent<Image>();
        Scene.Child(invite.Prefab.transform, "name").AddComponent<Text>();
        Scene.Child(invite.Prefab.transform, "check").AddComponent<Toggle>();
        invite.Prefab.AddComponent<inviteobj>();
        invite.groupfriends = Scene.Child(popup.transform, "friends").AddComponent<RectTransform>();
        invite.checkalltoggle = Scene.Child(popup.transform, "all").AddComponent<Toggle>();
        invite.FacbookOBJ = Scene.Add<FB_Controller>("facebook").gameObject;
        return invite;
    }

    [Fact]
    public void InviteListCollectsTheCheckedFriends()
    {
        Scene.New();
        invitePop invite = Popup();
        foreach (string id in new[] { "1", "2", "3" }) invite.CreateOBJ("no url", "friend " + id, id);
        invite.gameObject.SetActive(true);
        // Three rows size the container to 818 by 315.
        Assert.Equal(new Vector2(818, 315), invite.groupfriends.GetComponent<RectTransform>().sizeDelta);
        Transform[] rows = invite.groupfriends.Cast<Transform>().ToArray();
        Assert.Equal("friend 2", rows[1].GetChild(1).GetComponent<Text>().text);
        Toggle Check(int row) => rows[row].GetChild(2).GetComponent<Toggle>();

        Check(0).isOn = Check(2).isOn = true;
        // Clicking any row, here the third, collects the ids of every checked row; with one
        // unchecked, check-all stays off.
        rows[2].GetComponent<inviteobj>().click();
        Assert.Equal(new[] { "1", "3" }, invite.FacbookOBJ.GetComponent<FB_Controller>().listIdchoose);
        Assert.False(invite.checkalltoggle.isOn);

        // With check-all off, clickcheckall checks every row; the second call below unchecks them
        // all.
        invite.clickcheckall();
        Assert.All(rows, r => Assert.True(r.GetChild(2).GetComponent<Toggle>().isOn));
        // With all rows checked, a click also turns check-all on.
        rows[0].GetComponent<inviteobj>().click();
        Assert.Equal(new[] { "1", "2", "3" }, invite.FacbookOBJ.GetComponent<FB_Controller>().listIdchoose);
        Assert.True(invite.checkalltoggle.isOn);
        invite.clickcheckall();
        Assert.All(rows, r => Assert.False(r.GetChild(2).GetComponent<Toggle>().isOn));
    }

    [Fact]
    public void InviteRowLoadsItsAvatarFromItsUrl()
    {
        Scene.New();
        string png = Path.GetTempFileName(), text = Path.GetTempFileName();
        File.WriteAllBytes(png, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 32, 0, 0, 0, 16 });
        File.WriteAllText(text, "not an image");
        invitePop invite = Popup();
        var avatar = new Sprite();
        invite.Prefab.transform.GetChild(0).GetComponent<Image>().sprite = avatar;
        // File URIs, which the WWW stub reads from disk.
        invite.CreateOBJ(new Uri(png).AbsoluteUri, "Ann", "1");
        invite.CreateOBJ(new Uri(text).AbsoluteUri, "Bob", "2");
        invite.gameObject.SetActive(true);
        Image[] avatars = invite.groupfriends.Cast<Transform>().Select(r => r.GetChild(0).GetComponent<Image>()).ToArray();
        // Waits until the first row's loaded texture replaces the prefab's sprite; the new sprite
        // takes the texture's full size.
        Scene.RunUntil(() => avatars[0].sprite != avatar);
        Assert.Equal((32f, 16f), (avatars[0].sprite.rect.width, avatars[0].sprite.rect.height));
        Assert.Equal(32, avatars[0].sprite.texture.width);
        // The text file yields no texture, so the second row keeps the prefab's sprite.
        Assert.Same(avatar, avatars[1].sprite);
    }
}
