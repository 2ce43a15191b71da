using System.IO;
using PlayFab;
using UnityEngine;
using Xunit;

public class AccountTests
{
    // a folder of its own per test: the PlayFab account store is kept beside the PlayerPrefs file
    static string NewFolder()
    {
        string folder = Game.TempFile();
        Directory.CreateDirectory(folder);
        return folder;
    }

    // a fresh start with its own PlayerPrefs in the folder (the same account store), on Main with the starter car
    static Commands OnMain(string folder, string prefs)
    {
        Commands game = Game.Start(Path.Combine(folder, prefs));
        game.Play("frames 5\nclick Take It To The Garage\nframes 2");
        return game;
    }

    static string SignUp(Commands game, string name, string email, string password)
    {
        return game.Play("click UserNameField\ntype " + name + "\nclick EmailField\ntype " + email + "\nclick PasswordField\ntype " + password
            + "\nclick ConfirmPasswordField\ntype " + password + "\nclick Sign Up\nframes 3\nshow");
    }

    static string SignIn(Commands game, string name, string password)
    {
        return game.Play("click Login\nclick UserNameField\ntype " + name + "\nclick PasswordField\ntype " + password + "\nclick Sign In\nframes 3\nshow");
    }

    [Fact]
    public void ARegisteredGarageComesBackBySigningInFromAFreshStart()
    {
        string folder = NewFolder();
        Assert.Contains("Signed In As bob", SignUp(OnMain(folder, "first.txt"), "bob", "bob@example.com", "secret1"));
        Assert.DoesNotContain("secret1", File.ReadAllText(Path.Combine(folder, "first.txt")));

        // the next start signs in by itself (no password kept); the part bought and the gold follow to the cloud
        Commands game = Game.Start(Path.Combine(folder, "first.txt"));
        game.Play("frames 5\nclick Engine\nclick Block\nframes 2\nclick Purchase\nframes 2");
        Assert.Equal(1, Memory.LoggedIn);
        int horsepower = Memory.Horsepower;
        Memory.GoldCash = 25;
        game.Play("frames 2");
        string car = Memory.VehicleID;

        // new PlayerPrefs, the same account store: the starter car until signed in
        game = OnMain(folder, "second.txt");
        Assert.NotEqual(car, Memory.VehicleID);
        Assert.Contains("Signed In As bob", SignIn(game, "bob", "secret1"));
        Assert.DoesNotContain("secret1", File.ReadAllText(Path.Combine(folder, "second.txt")));
        Assert.Equal(7500, Memory.ModCash);
        Assert.Equal(25, Memory.GoldCash);
        Assert.Equal(car, Memory.VehicleID);
        Assert.Equal(car, PlayerPrefs.GetString("VehicleID1"));

        // the first visit to Engine keeps the restored car's horsepower, here and in the account
        game.Play("click Engine\nframes 3");
        Assert.Equal(horsepower, Memory.Horsepower);
        Assert.Equal(horsepower, PlayerPrefs.GetInt("Horsepower1"));
        SignIn(OnMain(folder, "third.txt"), "bob", "secret1");
        Assert.Equal(horsepower, Memory.Horsepower);
    }

    [Fact]
    public void TheRightPasswordSignsInAndEachRefusalShowsItsMessage()
    {
        string folder = NewFolder();
        SignUp(OnMain(folder, "bob.txt"), "bob", "bob@example.com", "secret1");
        Assert.Contains("\"$10000 Cash\"", SignIn(OnMain(folder, "0.txt"), "bob", "secret1"));

        Assert.Contains("\"Password is incorrect or invalid (6-24 characters).\"", SignIn(OnMain(folder, "1.txt"), "bob", "wrongpw"));
        Assert.Contains("\"Username is invalid (3-24 characters).\"", SignIn(OnMain(folder, "2.txt"), "nobody", "secret1"));
        Assert.Contains("\"That username is already taken.\"", SignUp(OnMain(folder, "3.txt"), "bob", "new@example.com", "secret1"));
        Assert.Contains("\"That email address is already taken.\"", SignUp(OnMain(folder, "4.txt"), "carl", "bob@example.com", "secret1"));
        Assert.Contains("\"That email address is invalid.\"", SignUp(OnMain(folder, "5.txt"), "carl", "not-an-email", "secret1"));
        Assert.Equal(0, Memory.LoggedIn);
    }

    [Fact]
    public void ForgotPasswordSendsTheRecoveryMailToTheAccount()
    {
        string folder = NewFolder();
        SignUp(OnMain(folder, "bob.txt"), "bob", "bob@example.com", "secret1");
        Commands game = OnMain(folder, "other.txt");
        game.Play("click Forgot Password\nclick EmailField\ntype bob@example.com\nclick Send\nframes 2");
        Assert.Equal(new[] { "bob@example.com" }, PlayFabClientAPI.RecoveryEmailsSent);
    }
}
