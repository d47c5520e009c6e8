/*
 * Drives the gallery scene. With no completed theme it shows a notice. With completed themes it
 * shows their pictures, browses them, opens their information and closes back to the lobby.
 */
using UnityEngine;
using Xunit;

// Gallery.
public class GalleryTests : Run {
	[Fact]
	public void EmptyGalleryShowsItsNotice() {
		ToLobby();
		Play("press _mainController.BtnGallery", "wait 1");
		Assert.Equal("Clear every stage of a theme to open its picture.", TextOf("uiLabelNoticeComment"));
		Assert.Null(GameObject.Find("picture0"));
	}

	[Fact]
	public void PicturesOfCompletedThemesBrowseAndShowTheirInformation() {
		Play("wait 0.1");
		// Stage index 4 is the fifth stage, and a record there marks themes 0 and 1 as completed.
		UserData.SetRecord(0, 4, 10);
		UserData.SetRecord(1, 4, 10);
		ToLobby();
		Play("press _mainController.BtnGallery", "wait 1");
		Assert.Null(GameObject.Find("notice"));
		Assert.Equal("stageTheme/theme_1", SpriteOf("picture1"));
		scrollRectPicture pictures = On<scrollRectPicture>("_mainController");
		Play("press _mainController.BtnNext", "press _mainController.BtnNext");
		Assert.Equal(1, pictures.FocusThemeId());
		// Themes lie 500 units apart, so focusing theme 1 puts the content at -500, and the second
		// Next press leaves it there.
		Assert.Equal(-500, GameObject.Find("scrollContent").transform.localPosition.x);
		Play("press _mainController.BtnPrevious", "press _mainController.BtnPrevious");
		Assert.Equal(0, pictures.FocusThemeId());
		Play("press _mainController.BtnInfo");
		Assert.Equal("FOREST", TextOf("picture0/pictureInformation"));
		Assert.Equal("SEA", TextOf("picture1/pictureInformation"));
		Assert.Null(GameObject.Find("topUI"));
		Play("press _mainController.BtnSubmit");
		Assert.Null(GameObject.Find("pictureInformation"));
		Assert.NotNull(GameObject.Find("topUI"));
		Assert.Contains("scene: 02_lobby", Play("press _mainController.BtnClose", "wait 1"));
	}
}
