/*
 * Coordinates all AI players in the scene. It keeps team-indexed grids of registered AIs and human
 * players, tells AIs on other teams about thrown balls, gives every AI each new powerup, and
 * answers side-of-field questions from per-team barrier and home objects. Start publishes the
 * singleton and finds two homes and two barriers. RegisterPlayer and RegisterAI rebuild the grids;
 * Init then gives each AI team one array of all its opponents, so it must run after registration
 * is complete.
 */
using UnityEngine;

public class AIDirector : MonoBehaviour
{
    public static AIDirector instance;
    private float midHalfWidth;
    /// <summary>
    /// Rows are teams in order of first registration, not team number. Each row is filled from the
    /// left, column 0 is always set, and trailing cells are null.
    /// </summary>
    public Player[,] AIs, players; // AIs[team #, {players on that team}]
    private GameObject[] teamHome;
    private GameObject[] teamBarrier;

    void Start()
    {
        instance = this;
        teamHome = new GameObject[2];
        teamBarrier = new GameObject[2];
        for(int i = 0; i < teamHome.Length; i++)
        {
            // Expects children named Team0Home and Team1Home and scene objects named Team0Barrier
            // and Team1Barrier.
            teamHome[i] = transform.Find("Team" + i + "Home").gameObject;
            teamBarrier[i] = GameObject.Find("Team" + i + "Barrier");
        }
        // ObjectIsInMiddle treats the middle as the band of x within this distance of zero.
        midHalfWidth = Mathf.Abs(teamBarrier[0].transform.position.x);
    }

    public void DisseminateThrownBall(Dodgeball ball)
    {
        // Balls with a disabled renderer are ignored, and nothing happens before any AI is
        // registered.
        if(!ball.renderer.enabled || AIs == null)
            return;

        for(int i = 0; i < AIs.GetLength(0); i++)
        {
            // Each row holds one team, so checking its first AI skips the thrower's whole team.
            if(AIs[i, 0].team == ball.player.team)
            {
                continue;
            }
            for(int j = 0; j < AIs.GetLength(1); j++)
            {
                if(AIs[i, j])
                {
                    // The coroutine is hosted by the director and runs separately for each AI.
                    StartCoroutine(AIs[i, j].GetComponent<AI>().IncomingBall(ball));
                }
            }
        }
    }
    public void DisseminatePowerupSpawned(Powerup p)
    {
        if(AIs == null)
            return;

        for(int i = 0; i < AIs.GetLength(0); i++)
        {
            for(int j = 0; j < AIs.GetLength(1); j++)
            {
                if(AIs[i, j])
                {
                    AIs[i, j].GetComponent<AI>().powerupsSpawned.Add(p);
                }
            }
        }
    }
    /// <summary>
    /// True when the AI and the target lie strictly on the same side of the AI team's barrier along
    /// x, so a point exactly on the line is unreachable. For example, with the barrier at x = -2
    /// and the AI at -5, a target at -1 is unreachable. Team numbers must be 0 or 1 to index the
    /// barrier array.
    /// </summary>
    public bool Reachable(Player ai, Vector3 target)
    {
        GameObject b = teamBarrier[ai.team];
        return (ai.transform.position.x < b.transform.position.x && target.x < b.transform.position.x)
            || (ai.transform.position.x > b.transform.position.x && target.x > b.transform.position.x);

    }
    /// <summary>
    /// Random point offset up to 0.4 of the home object's local scale on x and z; a scale of 10 on
    /// x gives up to ±4.
    /// </summary>
    public Vector3 GetRandomHomeLocation(Player ai)
    {
        GameObject t = teamHome[ai.team];
        return t.transform.position - new Vector3(t.transform.localScale.x *
            Random.Range(-0.4f, 0.4f), 0, t.transform.localScale.z * Random.Range(-0.4f, 0.4f));
    }
    public bool ObjectIsInMiddle(GameObject obj)
    {
        return Mathf.Abs(obj.transform.position.x) < midHalfWidth;
    }
    /// <summary>
    /// Builds each AI team's enemy array in two passes: j = 0 counts opponents and allocates, and j
    /// = 1 fills. Opponents are AIs from other rows plus human players whose row team differs. Each
    /// row scan stops at the first null, which is valid because the grids are packed from the left.
    /// </summary>
    public void Init()
    {
        if(AIs == null)
            return;

        for(int i = 0; i < AIs.GetLength(0); i++)
        {
            int enemyListIndex = 0;
            Player[] enemyList = null;
            int enemyCount = 0;
            for(int j = 0; j < 2; j++)
            {
                for(int k = 0; k < AIs.GetLength(0); k++)
                {
                    // Rows never share a team, so skipping the AI's own row is enough.
                    if(k == i)
                        continue;
                    for(int a = 0; a < AIs.GetLength(1); a++)
                    {
                        if(AIs[k, a])
                        {
                            if(j == 0)
                            {
                                enemyCount++;
                            }
                            else
                            {
                                enemyList[enemyListIndex++] = AIs[k, a];
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                for(int k = 0; k < players.GetLength(0); k++)
                {
                    if(players[k, 0].team == AIs[i, 0].team)
                    {
                        continue;
                    }
                    for(int a = 0; a < players.GetLength(1); a++)
                    {
                        if(players[k, a])
                        {
                            if(j == 0)
                            {
                                enemyCount++;
                            }
                            else
                            {
                                enemyList[enemyListIndex++] = players[k, a];
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                if(j == 0)
                {
                    enemyList = new Player[enemyCount];
                }
            }
            for(int a = 0; a < AIs.GetLength(1); a++)
            {
                if(AIs[i, a])
                {
                    // Every AI on a team gets the same array instance.
                    AIs[i, a].GetComponent<AI>().enemies = enemyList;
                }
            }
        }
    }
    public void RegisterPlayer(Player pl)
    {
        players = UpdatePlayerArray(players, pl);
    }
    public void RegisterAI(Player ai)
    {
        AIs = UpdatePlayerArray(AIs, ai);
    }
    /// <summary>
    /// Returns a new grid with newPlayer in its team's row, widening all rows by one column when
    /// that row is full, or adding a row for a new team. For example, a 2x2 grid with a full team
    /// row becomes 2x3, with the player in column 2. There is no duplicate check.
    /// </summary>
    public Player[,] UpdatePlayerArray(Player[,] prev, Player newPlayer)
    {
        if(prev != null)
        {
            bool newPlayerAdded = false;
            for(int i = 0; i < prev.GetLength(0); i++)
            {
                if(prev[i, 0].team == newPlayer.team)
                {
                    int teamSize = 0;
                    for(int j = 0; j < prev.GetLength(1); j++)
                    {
                        if(prev[i, j])
                        {
                            teamSize++;
                        }
                    }
                    // Width grows only when the team's row has no empty cell.
                    Player[,] updated = new Player[prev.GetLength(0), Mathf.Max(teamSize + 1, prev.GetLength(1))];
                    for(int j = 0; j < prev.GetLength(0); j++)
                    {
                        for(int k = 0; k < updated.GetLength(1); k++)
                        {
                            // The new player takes the first null cell in its row, or else the new
                            // last column.
                            if(j == i && !newPlayerAdded && (k == prev.GetLength(1) || !prev[j, k]))
                            {
                                updated[j, k] = newPlayer;
                                newPlayerAdded = true;
                                continue;
                            }

                            if(k < prev.GetLength(1))
                            {
                                updated[j, k] = prev[j, k];
                            }
                        }
                    }
                    return updated;
                }
            }
            if(!newPlayerAdded)
            {
                // For a new team, one row is added with the player in column 0 and nulls after it.
                Player[,] updated = new Player[prev.GetLength(0) + 1, prev.GetLength(1)];
                for(int j = 0; j < updated.GetLength(0); j++)
                {
                    for(int k = 0; k < updated.GetLength(1); k++)
                    {
                        if(j < prev.GetLength(0))
                        {
                            updated[j, k] = prev[j, k];
                        }
                        else if(!newPlayerAdded)
                        {
                            updated[j, k] = newPlayer;
                            newPlayerAdded = true;
                        }
                    }
                }
                return updated;
            }
            return null;
        }
        else
        {
            // First registration creates a 1x1 grid.
            prev = new Player[1, 1];
            prev[0, 0] = newPlayer;
            return prev;
        }
    }
}
