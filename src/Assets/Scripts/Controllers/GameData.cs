/*
 * Serializable container for saved settings: audio mixer values by parameter name, the last
 * palette name, high scores as name-score pairs, and a first-run flag. The constructor starts with
 * empty collections and isFirstTime set to true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameData {
    public Dictionary<string, float> audioParameters;
    public string lastPalette;
    public List<ScoreEntry> highScores;
    public bool isFirstTime;

    public GameData() {
        audioParameters = new Dictionary<string, float>();
        highScores = new List<ScoreEntry>();
        isFirstTime = true;
    }

}

[Serializable]
public class ScoreEntry {
    public string playerName;
    public int score;

    public ScoreEntry(string playerName, int score) {
        this.playerName = playerName;
        this.score = score;
    }
}
