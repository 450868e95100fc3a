/*
 * xUnit tests drive scenes through Host's Load and Play, then check the returned GUI text, the
 * open scene's objects, PlayerPrefs, Time.timeScale and Application's fields. Load resets the
 * scene only: PlayerPrefs, Time and Application.quit stay as earlier tests left them. For that
 * reason, each test sets "Lavel Completed" first where the outcome depends on it.
 */
using UnityEngine;
using Xunit;
using static Host;

public class Jobs {

	/// <summary>
	/// Returns the first open-scene object with that name, or null; objects taken out of
	/// GameObject.all are never found.
	/// </summary>
	static GameObject Find(string name) => GameObject.all.Find(g => g.name == name);

	[Fact]
	public void Menu(){
		PlayerPrefs.SetInt("Lavel Completed", 1);
		Load(0);
		Assert.DoesNotContain("Continue", Play(""));
		PlayerPrefs.SetInt("Lavel Completed", 2);
		Play("Continue");
		Assert.Equal("Select Level", Application.level);
		Load(0);
		Play("New Game");
		Assert.Equal(1, Application.level);
		Assert.Equal(1, PlayerPrefs.GetInt("Lavel Completed"));
		Load(0);
		Play("Quit");
		Assert.True(Application.quit);
	}

	[Fact]
	public void Rolling(){
		Load(1);
		Play("Horizontal=-1;60");
		Assert.InRange(ball.GetComponent<Rigidbody>().velocity.x, -5.2f, -5f);
		Play("escepe=1");
		Assert.Equal(0, Application.level);
	}

	[Fact]
	public void Dying(){
		Load(1);
		Play("");
		// This point is sqrt(5) from the token at (2, 0, 0) and farther from every other object,
		// so no contact fires.
		ball.transform.position = new Vector3(3, -2, 0);
		Assert.EndsWith("ball (0.0, 0.0, 0.0)", Play(""));
		Play("40");
		Assert.NotNull(Find("Death Particles"));
		Play("20");
		Assert.Null(Find("Death Particles"));
		Load(1);
		Play("Vertical=1;30");
		Assert.NotNull(Find("Death Particles"));
	}

	[Fact]
	public void Tokens(){
		Load(1);
		Assert.Contains("Token 2/2", Play("Horizontal=1;50"));
		Assert.Null(Find("Token"));
		Assert.Equal("Token", ball.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void Timer(){
		PlayerPrefs.SetInt("Lavel Completed", 1);
		Load(1);
		// The colour follows the timer because a Label drawn with a style appends its textColor.
		Assert.StartsWith("30.0 RGB(1, 1, 1) |", Play(""));
		GameManeger maneger = ball.GetComponent<PlayerMovement>().Maneger;
		maneger.startTime = 5.01;
		// Five frames are 0.1 seconds of game time.
		Assert.StartsWith("4.9 RGB(1, 0, 0) |", Play("5"));
		maneger.startTime = 0.01;
		Play("");
		Assert.Equal("Main_menu", Application.level);
		Assert.Equal(1, PlayerPrefs.GetInt("Lavel Completed"));
	}

	[Fact]
	public void Finishing(){
		PlayerPrefs.SetInt("Lavel Completed", 1);
		Load(1);
		Assert.Contains("Yeah !! | [Continue] | [Quit] | Score 56 | Completed Level 1", Play("Horizontal=1;100"));
		Assert.Equal("Goal", ball.GetComponent<AudioSource>().clip.name);
		Assert.Equal(0, Time.timeScale);
		Play("Continue");
		Assert.Equal(2, Application.level);
		Assert.Equal(2, PlayerPrefs.GetInt("Lavel Completed"));
		Assert.Equal(56, PlayerPrefs.GetInt("Lavel 2 score"));
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt("Lavel Completed", 5);
		Load(5);
		Play("Horizontal=1;100");
		Play("Continue");
		Assert.Equal("Main_menu", Application.level);
		Load(1);
		Play("Horizontal=1;100");
		Play("Quit");
		Assert.Equal("Main_menu", Application.level);
		Assert.Equal(1, Time.timeScale);
		Load("Select Level");
		// This goal sits on the ball at the origin, so contact starts in the first frame.
		Thing("Goal", 0, 0);
		Play("");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelSelect(){
		PlayerPrefs.SetInt("Lavel Completed", 1);
		Load("Select Level");
		Assert.StartsWith("[E] To Load Level 1 ", Play("Horizontal=1;35"));
		Play("Action=1");
		Assert.Equal(1, Application.level);
		Load("Select Level");
		Assert.StartsWith("Level 2 is Locked ", Play("Horizontal=1;65"));
		Play("Action=1");
		Assert.Null(Application.level);
	}

	[Fact]
	public void Patrolling(){
		Load(1);
		Play("350");
		// The third argument counts decimal places: x must round to 5.0 after 350 frames, which is
		// 7 seconds at speed 1.
		Assert.Equal(5, Find("Enemy").transform.position.x, 1);
	}
}
