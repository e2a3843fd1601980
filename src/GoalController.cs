/// <summary>
/// Holds one quest stage's goal for its ActiveQuestController. For a TalkTo goal that names a
/// character, it looks that character up once in the village and, on each Update, assigns itself as
/// that character's QuestGoal.
/// </summary>
public class GoalController : BaseController
{
    private CharacterController questGiver;

    public GoalController(ActiveQuestController quest, GoalModel model, QuestSettings.QuestGoal settings)
    {
        Quest = quest;
        Model = model;
        Settings = settings;
        if (settings.Type == QuestSettings.QuestGoal.GoalType.TalkTo && settings.Character != null)
        {
            questGiver = Game.Village.Controller.GetCharacter(settings.Character);
        }
    }

    public GoalModel Model { get; private set; }
    public ActiveQuestController Quest { get; private set; }
    public QuestSettings.QuestGoal Settings { get; private set; }

    public override void Update()
    {
        base.Update();
        if (questGiver != null)
        {
            questGiver.QuestGoal = this;
        }
    }
}
