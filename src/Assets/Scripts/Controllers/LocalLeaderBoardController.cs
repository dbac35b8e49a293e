/*
 * Keeps a local top-five high-score table in GameController's shared data. ProcessScore opens the
 * initials entry modal for a qualifying score, or shows the list straight away. SubmitScore adds
 * the entry, sorts the table high to low, trims it to five entries, and shows the list with the
 * new entry highlighted.
 */
using System.Linq;
using UnityEngine;

public class LocalLeaderBoardController : MonoBehaviour
{
    public ScoreController score;

    public ModalDisplayController entryModal;
    public ModalDisplayController listModal;

    public ListView listView;

    public GameObject listPrefab;

    public UnityEngine.UI.InputField initialInput;

    const int LEADERBOARD_MAX_ENTRIES = 5;

    GameData data;

    /// <summary>
    /// Score captured when the entry modal opens, and later read by SubmitScore.
    /// </summary>
    int pendingScore;

    void Start()
    {
        data = GameController.Instance.data;
        SortScores();
    }

    void Update()
    {
    }

    public void ProcessScore()
    {
        if (CheckIfScoreInTop(LEADERBOARD_MAX_ENTRIES, score.ScoreAmount))
        {
            pendingScore = score.ScoreAmount;
            entryModal.isVisible = true;
        }
        else
        {
            listModal.isVisible = true;
            PopulateLeaderBoard();
        }
    }

    public void SubmitScore()
    {
        ScoreEntry scoreEntry = new ScoreEntry(initialInput.text, pendingScore);
        data.highScores.Add(scoreEntry);
        TrimHighScoreList(LEADERBOARD_MAX_ENTRIES);

        entryModal.isVisible = false;

        listModal.isVisible = true;
        // IndexOf is taken after sorting and trimming. If the entry was cut, it is -1 and no row
        // is highlighted.
        PopulateLeaderBoard(data.highScores.IndexOf(scoreEntry));
    }

    void TrimHighScoreList(int maxEntries)
    {
        SortScores();
        while (data.highScores.Count > maxEntries)
        {
            // After the descending sort the last item is the lowest, so removing from the end
            // keeps the best entries.
            data.highScores.RemoveAt(data.highScores.Count - 1);
        }
    }

    bool CheckIfScoreInTop(int maxEntries, int score)
    {
        // A score qualifies if it beats any stored score or the table has room. Tying the lowest
        // score of a full table does not qualify.
        return data.highScores.Any(entry => entry.score < score) || data.highScores.Count == 0 || data.highScores.Count < maxEntries;
    }

    void SortScores()
    {
        // OrderByDescending is stable, so among equal scores the earlier entry stays ahead: a new
        // 500 lands after an existing 500.
        data.highScores = data.highScores.OrderByDescending(entry => entry.score).ToList();
    }

    void PopulateLeaderBoard(int highlightIndex = -1)
    {
        for (int i = 0; i < data.highScores.Count; i++)
        {
            GameObject entryGO = Instantiate(listPrefab);
            // Ranks shown are 1-based.
            entryGO.GetComponent<ScoreEntryView>().Init(i + 1, data.highScores[i].playerName, data.highScores[i].score, i == highlightIndex);
            listView.AddItem(entryGO.GetComponent<RectTransform>());
        }
    }
}
