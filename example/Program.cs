/*
 * Drives the Game scene from text: Main seeds Random, loads the scene and prints a status line,
 * then feeds each input line to Play until input ends or a line holds the word quit. Play reads
 * the line's space-separated words, each a name with an optional :argument. It either sets Input
 * state for the coming frames or calls a scene controller directly, reaching on-screen buttons
 * only through Click while they are shown. It then steps the frames, clearing per-frame input
 * after each step, and returns the status line plus any listings the words asked for. Status and
 * Listing only read the scene, through Find lookups.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: plays the Game scene from typed input, one line a frame, and prints what the player would see.
public static class Program
{
    public static void Main()
    {
        // A fixed seed makes each run produce the same Random sequence.
        Start(2026);
        Console.WriteLine(Status());
        string line;
        // quit must be a whole space-separated word; a null from ReadLine at end of input also
        // ends the loop.
        while ((line = Console.ReadLine()) != null && !line.Split(' ').Contains("quit"))
        {
            Console.WriteLine(Play(line));
        }
        Engine.Quit();
    }

    public static void Start(int seed)
    {
        UnityEngine.Random.InitState(seed);
        GameScene.Register();
        SceneManager.LoadScene("Game");
        // Engine.Step loads a pending scene only at its end, so the scene's behaviours first run
        // Start and Update in the following step.
        Engine.Step();
        Engine.Step();
    }

    public static string Play(string line)
    {
        // Number of frames to step after the words are read; wait:N sets it, and the last wait on
        // a line wins.
        int frames = 1;
        var extra = new List<string>();
        var level = Find<LevelController>();
        var board = Find<LocalLeaderBoardController>();
        var gameOver = Find<GameOverController>();
        var palettes = Find<PaletteSelectorController>();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // The limit of 2 keeps later colons in the argument: name:A:B gives arg A:B, and a
            // word without a colon gets an empty arg.
            string[] parts = word.Split(':', 2);
            string arg = parts.Length > 1 ? parts[1] : "";
            try
            {
                switch (parts[0])
                {
                    case "Space":
                    case "A":
                    case "D":
                    case "Escape":
                        // The word itself is used as the KeyCode name, so these case labels must
                        // match enum members.
                        Input.keys.Add(Enum.Parse<KeyCode>(parts[0]));
                        break;
                    case "Jump":
                        Input.buttons.Add("Jump");
                        break;
                    case "left":
                    case "right":
                        // If a line gives both left and right, the last one is kept.
                        Input.axes["DPadHor"] = parts[0] == "left" ? -1 : 1;
                        break;
                    case "tap":
                        // tap:120.5,300 gives [120.5, 300]; any part that fails to parse becomes
                        // NaN, and the invariant culture makes . the decimal separator.
                        var xy = arg.Split(',').Select(n => float.TryParse(n, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
                        if (xy.Length != 2 || xy.Any(float.IsNaN))
                        {
                            goto default;
                        }
                        Input.mouseButtonDown = true;
                        Input.mousePosition = new Vector3(xy[0], xy[1], 0);
                        break;
                    case "fire":
                        GameScene.fireButton.SetPressed(true);
                        break;
                    case "use":
                        Find<InputController>().ShootSecondary();
                        break;
                    case "pause":
                        Find<PauseController>().Pause();
                        break;
                    case "resume":
                        Click(Find<PauseController>().pauseMenu.gameObject, word, () => Find<PauseController>().Unpause());
                        break;
                    case "yes":
                    case "no":
                        // Both yes and no hide the message and end the tutorial.
                        Click(level.messageBox.view.options, word, () =>
                        {
                            level.messageBox.HideMessage();
                            level.EndTutorial();
                        });
                        break;
                    case "ad":
                        Click(gameOver.adText, word, gameOver.adController.ShowAd);
                        break;
                    case "restart":
                        Click(gameOver.gameOverScreen.gameObject, word, level.ResetLevel);
                        break;
                    case "scores":
                        Click(gameOver.gameOverScreen.gameObject, word, board.ProcessScore);
                        // extra names the listings to print after the status line; duplicates are
                        // dropped at the end.
                        extra.Add("scores");
                        break;
                    case "submit":
                        Click(board.entryModal.gameObject, word, board.SubmitScore);
                        extra.Add("scores");
                        break;
                    case "name":
                        // Appends one letter at a time and calls OnInputChanged after each letter.
                        foreach (char letter in arg)
                        {
                            GameScene.initials.text += letter;
                            GameScene.initials.GetComponent<InputCapitalizer>().OnInputChanged();
                        }
                        break;
                    case "palettes":
                        palettes.PopulatePaletteList();
                        extra.Add("palettes");
                        break;
                    case "palette":
                        var items = PaletteItems();
                        if (!int.TryParse(arg, out int index))
                        {
                            goto default;
                        }
                        // An index past the end of the list prints a note; the palettes listing is
                        // added either way.
                        if (index < items.Length)
                        {
                            items[index].OnClick();
                        }
                        else
                        {
                            Console.WriteLine("no palette " + arg + " in the list");
                        }
                        extra.Add("palettes");
                        break;
                    case "savepalette":
                        palettes.SavePalette();
                        break;
                    case "volume":
                        if (!float.TryParse(arg, CultureInfo.InvariantCulture, out float volume))
                        {
                            goto default;
                        }
                        GameScene.volume.uiSlider.value = volume;
                        GameScene.volume.OnValueChanged();
                        break;
                    case "savevolume":
                        GameScene.volume.SaveAudioParameterSetting();
                        break;
                    case "wait":
                        if (!int.TryParse(arg, out int count))
                        {
                            goto default;
                        }
                        // wait:0 or a negative count steps no frame, so the clearing below never
                        // runs and this line's input stays set into the next line.
                        frames = count;
                        break;
                    default:
                        Console.WriteLine("unknown input: " + word);
                        break;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        // Input is cleared after every step, so keys, buttons, axes, the tap and the fire button
        // last one frame however many frames wait asks for.
        for (int i = 0; i < frames; i++)
        {
            Engine.Step();
            Input.keys.Clear();
            Input.buttons.Clear();
            Input.axes.Clear();
            Input.mouseButtonDown = false;
            GameScene.fireButton.SetPressed(false);
        }
        // The status line comes first, then one listing per distinct name in extra, in the order
        // each was first requested.
        return string.Join(Environment.NewLine, new[] { Status() }.Concat(extra.Distinct().Select(Listing)));
    }

    public static T Find<T>()
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public static PaletteDetailView[] PaletteItems()
    {
        return GameScene.paletteList.GetComponentsInChildren<PaletteDetailView>();
    }

    public static string Status()
    {
        var level = Find<LevelController>();
        var gameOver = Find<GameOverController>();
        var board = Find<LocalLeaderBoardController>();
        var box = level.messageBox.view;
        float hp = Find<HealthView>().hpBarSlider.value;
        var player = level.Player;
        var shown = new (string name, bool visible)[]
        {
            ("title", GameScene.title.isVisible),
            ("pause", Find<PauseController>().pauseMenu.isVisible),
            ("gameover", gameOver.gameOverScreen.isVisible),
            ("ad-offer", gameOver.adText.activeInHierarchy),
            ("leaderboard", board.entryModal.isVisible || board.listModal.isVisible)
        };
        // HP bar: hp is floored at 0, multiplied by 10, rounded and drawn as #, then padded with .
        // to ten characters; hp 0.46 gives [#####.....].
        return $"frame {Engine.frameCount} | wave {level.wave} | score {GameScene.hudScore.scoreText.text} | {Find<MultiplierView>().multiplyerText.text}"
            + $" | HP [{new string('#', (int)Math.Round(Math.Max(hp, 0) * 10)).PadRight(10, '.')}] | equip {Find<EquipmentView>().powerUpCount.text}"
            + $" | ship {(player ? player.position.x + "," + player.position.y : "-")} | enemies {UnityEngine.Object.FindObjectsOfType<EnemyController>().Length}"
            + (box.gameObject.activeSelf ? $" | message \"{box.messageText.textBox.text}\" {box.subText.text}{(box.options.activeSelf ? " [yes/no]" : "")}" : "")
            + " | shown: " + string.Join(",", shown.Where(s => s.visible).Select(s => s.name));
    }

    static string Listing(string list)
    {
        if (list == "palettes")
        {
            // A * follows the name of the selected palette.
            return "palettes: " + string.Join(" ", PaletteItems().Select(p => p.paletteName.text + (p.selectedIndicator.enabled ? "*" : "")));
        }
        var board = Find<LocalLeaderBoardController>();
        var rows = board.listView.GetComponentsInChildren<ScoreEntryView>();
        // While the initials entry is visible, its prompt replaces the scores list.
        return board.entryModal.isVisible ? "enter your initials (name:ABC, then submit)"
            : "scores: " + string.Join("  ", rows.Select(r => $"{r.rankText.text}. {r.nameText.text} {r.scoreText.text}{(r.highlight.enabled ? " <" : "")}"));
    }

    static void Click(GameObject button, string word, Action click)
    {
        // activeInHierarchy needs the button and every one of its parents to be active, so a
        // hidden menu blocks all its buttons.
        if (button.activeInHierarchy)
        {
            click();
        }
        else
        {
            Console.WriteLine(word + ": that button is not shown");
        }
    }
}
