/*
 * Checks that Open activates the nickname dialog and that OnButtonOK leaves it active.
 */
using Xunit;

public class InputNicknameTests : GameTest
{
	[Fact]
	public void OpenShowsDialogAndOkKeepsIt()
	{
		var d = Make<Input_Nickname>();
		d.gameObject.SetActive(false);
		d.Open();
		Assert.True(d.gameObject.activeSelf);
		d.OnButtonOK();
		Assert.True(d.gameObject.activeSelf);
	}
}
