/*
 * Checks the training screen. One training adds the league's TPUnit to a stat, spends one
 * training, and shows the gain as a percentage, while the fixtures then show shooting 5 percent
 * above the stored value. With no trainings left, nothing changes.
 */
using Xunit;

public class TrainingTests : GameTest
{
    [Fact]
    public void TrainingRaisesAStatByTheLeaguesUnitForOneTraining()
    {
        Run("click CloseGoalTut", "click MapButton_Training");
        float shooting = userTeam.strength.shooting.fValue;
        Assert.Equal(userTeam.strength.shooting.sValue + "  +0%", Shown("Shooting"));
        Assert.Equal("5", Shown("Trainings Left"));

        Run("click Train Shooting");
        Assert.Equal(shooting + league.TPUnit, userTeam.strength.shooting.fValue);
        Assert.Equal("4", Shown("Trainings Left"));
        Assert.Equal("4", Shown("Trainings"));
        // The percentage is TPUnit over the stat before training: a TPUnit of 2 on shooting of 40
        // gives 5. The screen shows it rounded up to two places.
        Assert.Equal(league.TPUnit / shooting * 100, data.trainingData.increasePercentage.SHOOTING, 3);
        Assert.Equal(userTeam.strength.shooting.sValue + "  +" + MyUtils.RoundUp(league.TPUnit / shooting * 100, 2) + "%", Shown("Shooting"));

        Run("click Home", "click MapButton_NonLeague");
        shooting = userTeam.strength.shooting.fValue;
        Assert.Equal(MyUtils.toString(shooting + shooting / 100 * 5), Shown("ShootingA"));
    }

    [Fact]
    public void TrainingWithNoneLeftShowsAMessageAndChangesNothing()
    {
        data.shopData.trainings = 0;
        float speed = userTeam.strength.speed.fValue;
        Run("click CloseGoalTut", "click MapButton_Training", "click Train Speed");
        Assert.StartsWith("No trainings left", Shown("Message"));
        Assert.Equal(speed, userTeam.strength.speed.fValue);
        // A refused training must leave the recorded percentage at zero.
        Assert.Equal(0, data.trainingData.increasePercentage.SPEED);
        Assert.Equal("0", Shown("Trainings Left"));
    }
}
