/*
 * Spawns the current level's characters and vehicles when the scene starts. Start calls
 * InstantiateLevelData, which runs the branch matching UserPrefs.currentLevel and places prefabs
 * at transforms from the Inspector lists. InstantiateSingleObject uses a fixed index and leaves
 * its list unchanged. InstantiateMultipleObject picks random points and removes each one it uses,
 * so later calls on the same list in that level draw only from what is left. Each list therefore
 * needs at least as many points as a level draws from it, and enough entries to cover any fixed
 * index.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelConfigurationManager : MonoBehaviour
{

    public GameObject Alien_Wander;
    public GameObject Alien_Smilzo;
    public GameObject Alien_Ciccio;
    public GameObject Alien_Dog;
    public GameObject Alien_Chase;
    public GameObject Alien_ChaseMam;
    public GameObject Alien_ChaseCiccio;
    /// <summary>
    /// Levels index this array up to tanks[4], so it needs at least five prefabs.
    /// </summary>
    public GameObject[] tanks;
    public GameObject super_villian_rockman;
    public GameObject super_villian_thunderman;
    public GameObject Human_Standing;
    public GameObject Human_Running;
    public GameObject Soldier;
    private Transform[] arr1;
    private Transform[] arr2;
    /// <summary>
    /// This is a scratch copy shared by both spawn methods, and it is rebuilt from the list before
    /// every use.
    /// </summary>
    private Transform[] points_array;
    /// <summary>
    /// These lists are consumed during spawning, because InstantiateMultipleObject removes each
    /// point it uses.
    /// </summary>
    public List<Transform> spawn_Points1;
    public List<Transform> spawn_Points2;
    public List<Transform> spawn_Points3;
    public List<Transform> spawn_Points4;
    public List<Transform> spawn_Humans;
    public List<Transform> spawn_Static;
    int j;

    // Use this for initialization
    void Start()
    {
        j = 0;
        InstantiateLevelData();
    }

    /// <summary>
    /// Each branch tests currentLevel on its own, so a number with no branch, such as 13, spawns
    /// nothing.
    /// </summary>
    void InstantiateLevelData()
    {
        #region Level0
        if (UserPrefs.currentLevel == 0)
        {
            
                // This uses fixed indices 0 and 11 and removes nothing, so spawn_Points1 needs at
                // least twelve entries.
                InstantiateSingleObject(Human_Standing, spawn_Points1, 0);
                InstantiateSingleObject(Human_Standing, spawn_Points1, 11);
          

        }
        #endregion

        #region Level1
        if (UserPrefs.currentLevel == 1)
        {
          
                // Two distinct random points are taken from each of spawn_Points2 and
                // spawn_Points1.
                InstantiateMultipleObject(Soldier, spawn_Points2, 2);
                InstantiateMultipleObject(Alien_Smilzo, spawn_Points1, 2);
                
        }
        #endregion
        #region Level2
        if (UserPrefs.currentLevel == 2)
        {
           
                // Three distinct points are drawn from each of spawn_Points2 and spawn_Points1.
                InstantiateMultipleObject(Soldier, spawn_Points2, 3);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points1, 3);
            

        }
        #endregion
        #region Level3
        if (UserPrefs.currentLevel == 3)
        { 
                // Each of the three prefabs uses its own list: 3 from spawn_Points3, 2 from
                // spawn_Points1 and 4 from spawn_Humans.
                InstantiateMultipleObject(Soldier, spawn_Points3, 3);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points1, 2);
                InstantiateMultipleObject(Human_Standing, spawn_Humans, 4);
            

        }
        #endregion
        #region Level4
        if (UserPrefs.currentLevel == 4)
        {
          
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // The villain always stands at index 6 of spawn_Points2, which needs seven
                // entries, and that list is not shrunk here.
                InstantiateSingleObject(super_villian_rockman, spawn_Points2, 6);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points1, 3);
            

        }
        #endregion
        #region Level5
        if (UserPrefs.currentLevel == 5)
        {
           
                // This level spawns exactly what level 4 does.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateSingleObject(super_villian_rockman, spawn_Points2, 6);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points1, 3);
            

        }
        #endregion
        #region Level6
        if (UserPrefs.currentLevel == 6)
        {
          
                InstantiateMultipleObject(Soldier, spawn_Points1, 4);
                // Tanks and then humans draw from spawn_Static, taking 3 + 5 = 8 distinct points,
                // so the humans pick among the points the tanks left.
                InstantiateMultipleObject(tanks[1], spawn_Static, 3);
                InstantiateMultipleObject(Human_Standing, spawn_Static, 5);
          

        }
        #endregion
        #region Level7
        if (UserPrefs.currentLevel == 7)
        {
           
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Tanks and wanderers share spawn_Points1 and take 4 + 3 = 7 distinct points.
                InstantiateMultipleObject(tanks[2], spawn_Points1, 4);
                InstantiateMultipleObject(Alien_Wander, spawn_Points1, 3);
           

        }
        #endregion
        #region Level8
        if (UserPrefs.currentLevel == 8)
        {
            
                // Each of three lists gives five draws: spawn_Points3, spawn_Humans and
                // spawn_Points1.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(super_villian_rockman, spawn_Humans, 5);
                InstantiateMultipleObject(Alien_Chase, spawn_Points1, 5);
          

        }
        #endregion
        #region Level9
        if (UserPrefs.currentLevel == 9)
        {
            
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // spawn_Points2 gives 3 + 5 = 8 points, and spawn_Points3 gives 5 + 3 = 8, with
                // the tanks taking only what the soldiers left.
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points2, 3);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points2, 5);
                InstantiateMultipleObject(tanks[1], spawn_Points3, 3);
            

        }
        #endregion
        #region Level10
        if (UserPrefs.currentLevel == 10)
        {

                // Five soldiers come from spawn_Points3 and seven aliens from spawn_Static.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Static, 7);

        }
        #endregion
        #region Level11
        if (UserPrefs.currentLevel == 11)
        {
            
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Soldiers and then tanks take 5 + 4 = 9 points from spawn_Points3.
                InstantiateMultipleObject(tanks[3], spawn_Points3, 4);
                InstantiateMultipleObject(super_villian_rockman, spawn_Points2, 3);
          

        }
        #endregion

        #region Level12
        if (UserPrefs.currentLevel == 12)
        {
            
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Besides the five soldiers, nine wanderers come from spawn_Points1 and four
                // chasers from spawn_Points2.
                InstantiateMultipleObject(Alien_Wander, spawn_Points1, 9);
                InstantiateMultipleObject(Alien_ChaseCiccio, spawn_Points2, 4);
          

        }
        #endregion
        #region Level14
        if (UserPrefs.currentLevel == 14)
        {
         
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Four super_villian_thunderman come from spawn_Points2 besides the soldiers.
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points2, 4);
            

        }
        #endregion
        #region Level15
        if (UserPrefs.currentLevel == 15)
        {
            
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Five points come from each of spawn_Points3 and spawn_Points1, and four from
                // spawn_Points2.
                InstantiateMultipleObject(super_villian_rockman, spawn_Points1, 5);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points2, 4);
            

        }
        #endregion
        #region Level16
        if (UserPrefs.currentLevel == 16)
        {
            
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Five soldiers and five Alien_Dog are drawn from separate lists.
                InstantiateMultipleObject(Alien_Dog, spawn_Points2, 5);
           

        }
        #endregion
        #region Level17
        if (UserPrefs.currentLevel == 17)
        {
            
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Five tanks are taken at random from spawn_Points2. The wanderer sits at fixed
                // index 11 of spawn_Points1, which needs twelve entries.
                InstantiateMultipleObject(tanks[3], spawn_Points2, 5);
                InstantiateSingleObject(Alien_Wander, spawn_Points1, 11);
           

        }
        #endregion
        #region Level18
        if (UserPrefs.currentLevel == 18)
        {

                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Eight super_villian_thunderman are drawn from spawn_Points2.
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points2, 8);

        }
        #endregion
        #region Level19
        if (UserPrefs.currentLevel == 19)
        {

                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Seven come from spawn_Points1 and six tanks[4] from spawn_Points4, the first
                // level in this chain to use that list.
                InstantiateMultipleObject(Alien_ChaseMam, spawn_Points1, 7);
                InstantiateMultipleObject(tanks[4], spawn_Points4, 6);

        }
        #endregion
        #region Level20
        if (UserPrefs.currentLevel == 20)
        {
          
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points2, 8);
            

        }
        #endregion
        #region Level21
        if (UserPrefs.currentLevel == 21)
        {
            
                // This matches level 19, except tanks[0] comes from spawn_Points2 in place of
                // tanks[4] from spawn_Points4.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_ChaseMam, spawn_Points1, 7);
                InstantiateMultipleObject(tanks[0], spawn_Points2, 6);
           

        }
        #endregion
        #region Level22
        if (UserPrefs.currentLevel == 22)
        {
          
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Eight wanderers come from spawn_Points2 and four villains from spawn_Points1.
                InstantiateMultipleObject(Alien_Wander, spawn_Points2, 8);
                InstantiateMultipleObject(super_villian_rockman, spawn_Points1, 4);
           

        }
        #endregion
        #region Level23
        if (UserPrefs.currentLevel == 23)
        {

                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Five super_villian_thunderman come from spawn_Points1.
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points1, 5);

        }
        #endregion
        #region Level24
        if (UserPrefs.currentLevel == 24)
        {

                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Soldiers and dogs share spawn_Points3, which needs 5 + 8 = 13 points, and eight
                // tanks come from spawn_Points4.
                InstantiateMultipleObject(Alien_Dog, spawn_Points3, 8);
                InstantiateMultipleObject(tanks[1], spawn_Points4, 8);

        }
        #endregion

        #region Level25
        if (UserPrefs.currentLevel == 25)
        {
            
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // spawn_Points1 supplies 5 + 6 = 11 points across two calls, with the four chasers
                // from spawn_Points4 drawn in between.
                InstantiateMultipleObject(Alien_ChaseMam, spawn_Points1, 5);
                InstantiateMultipleObject(Alien_ChaseCiccio, spawn_Points4, 4);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points1, 6);
          

        }
        #endregion
        #region Level26
        if (UserPrefs.currentLevel == 26)
        {
           
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // spawn_Points3 must hold 5 + 10 = 15 points, and nine wanderers take points from
                // spawn_Points4.
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points3, 10);
                InstantiateMultipleObject(Alien_Wander, spawn_Points4, 9);
            

        }
        #endregion
        #region Level27
        if (UserPrefs.currentLevel == 27)
        {
            
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // spawn_Points3 gives 5 + 7 = 12 points, spawn_Points4 gives four and
                // spawn_Points1 gives seven.
                InstantiateMultipleObject(Alien_Chase, spawn_Points3, 7);
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points4, 4);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points1, 7);
            

        }
        #endregion
        #region Level28
        if (UserPrefs.currentLevel == 28)
        {

                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                // Ten tanks come from spawn_Points4, while spawn_Points3 gives 5 soldiers and then
                // 10 aliens, 15 in all.
                InstantiateMultipleObject(tanks[2], spawn_Points4, 10);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points3, 10);

        }
        #endregion
        #region Level29
        if (UserPrefs.currentLevel == 29)
        {
            
                InstantiateMultipleObject(Soldier, spawn_Points3, 8);
                InstantiateMultipleObject(tanks[3], spawn_Points2, 9);
                // This uses fixed index 10 of spawn_Points4, which nothing earlier in this level
                // touches, so that list needs eleven entries.
                InstantiateSingleObject(Alien_Ciccio, spawn_Points4, 10);
          

        }
        #endregion

        #region Level30
        if (UserPrefs.currentLevel == 30)
        {
            
                // spawn_Points3 gives 8 + 9 = 17 points, and nine wanderers come from
                // spawn_Points4.
                InstantiateMultipleObject(Soldier, spawn_Points3, 8);
                InstantiateMultipleObject(Alien_Wander, spawn_Points4, 9);
                InstantiateMultipleObject(Alien_Smilzo, spawn_Points3, 9);
           

        }
        #endregion
        #region Level31
        if (UserPrefs.currentLevel == 31)
        {
           
                // spawn_Points4 supplies 4 + 7 = 11 points to the last two calls.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_ChaseMam, spawn_Points1, 7);
                InstantiateMultipleObject(Alien_ChaseCiccio, spawn_Points4, 4);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points4, 7);
            

        }
        #endregion

        #region Level32
        if (UserPrefs.currentLevel == 32)
        {
           
                // spawn_Points3 gives 5 + 7 = 12 points, spawn_Points4 gives seven and
                // spawn_Points2 gives six.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_Ciccio, spawn_Points4, 7);
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points2, 6);
                InstantiateMultipleObject(Alien_Smilzo, spawn_Points3, 7);
            

        }
        #endregion
        #region Level33
        if (UserPrefs.currentLevel == 33)
        {
            
                // spawn_Points3 gives 8 + 2 = 10 points, spawn_Points1 and spawn_Points2 give four
                // each and spawn_Points4 gives two.
                InstantiateMultipleObject(Soldier, spawn_Points3, 8);

                InstantiateMultipleObject(Alien_Chase, spawn_Points1, 4);
                InstantiateMultipleObject(Alien_Dog, spawn_Points3, 2);
                InstantiateMultipleObject(Alien_Smilzo, spawn_Points2, 4);
                InstantiateMultipleObject(Alien_Wander, spawn_Points4, 2);
           

        }
        #endregion

        #region Level34
        if (UserPrefs.currentLevel == 34)
        {
        
                // spawn_Points3 serves soldiers and tanks[3] with 5 + 5 = 10 points, and dogs take
                // seven from spawn_Points4.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_Dog, spawn_Points4, 7);
                InstantiateMultipleObject(tanks[3], spawn_Points3, 5);
                InstantiateMultipleObject(super_villian_rockman, spawn_Points2, 3);
          

        }
        #endregion
        #region Level35
        if (UserPrefs.currentLevel == 35)
        {
            
                // spawn_Points3 gives 7 + 2 = 9 points, spawn_Points4 gives seven and
                // spawn_Points2 gives four.
                InstantiateMultipleObject(Soldier, spawn_Points3, 7);
    
                InstantiateMultipleObject(Alien_ChaseCiccio, spawn_Points4, 7);
                InstantiateMultipleObject(tanks[4], spawn_Points3, 2);
                InstantiateMultipleObject(Alien_Dog, spawn_Points2, 4);
           

        }
        #endregion
        #region Level36
        if (UserPrefs.currentLevel == 36)
        {
           
                // Soldiers come from spawn_Points1 here, and each of the four prefabs uses its own
                // list.
                InstantiateMultipleObject(Soldier, spawn_Points1, 5);
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points4, 7);
                InstantiateMultipleObject(tanks[0], spawn_Points3, 4);
                InstantiateMultipleObject(Alien_Chase, spawn_Points2, 4);
            

        }
        #endregion
        #region Level37
        if (UserPrefs.currentLevel == 37)
        {

                // Four prefabs use four separate lists and take 5, 7, 4 and 5 points.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_Wander, spawn_Points4, 7);
                InstantiateMultipleObject(tanks[1], spawn_Points1, 4);
                InstantiateMultipleObject(Alien_Dog, spawn_Points2, 5);

        }
        #endregion

        #region Level38
        if (UserPrefs.currentLevel == 38)
        {
            
                // spawn_Points4 is drawn twice, 6 and then 3 points, with the other lists taking
                // the draws in between.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_ChaseMam, spawn_Points4, 6);
                InstantiateMultipleObject(tanks[2], spawn_Points1, 4);
                InstantiateMultipleObject(super_villian_rockman, spawn_Points2, 4);
                InstantiateMultipleObject(Alien_ChaseCiccio, spawn_Points4, 3);
            

        }
        #endregion
        #region Level39
        if (UserPrefs.currentLevel == 39)
        {
            
                // Each prefab has its own list: 5, 7, 4 and 5 points from spawn_Points3, 4, 1 and
                // 2.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_Dog, spawn_Points4, 7);
                InstantiateMultipleObject(tanks[3], spawn_Points1, 4);
                InstantiateMultipleObject(Alien_Smilzo, spawn_Points2, 5);
            

        }
        #endregion
        #region Level40
        if (UserPrefs.currentLevel == 40)
        {
       
                // spawn_Points4 gives 8 + 6 = 14 points over two calls separated by two others.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_Chase, spawn_Points4, 8);

                InstantiateMultipleObject(tanks[4], spawn_Points1, 5);
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points2, 3);
                InstantiateMultipleObject(Alien_Wander, spawn_Points4, 6);
           

        }
        #endregion

        #region Level41
        if (UserPrefs.currentLevel == 41)
        {

                // Across seven calls, spawn_Points3 gives 5 + 3 + 3 = 11 points, spawn_Points2
                // gives 2 + 2 = 4, and spawn_Points4 and spawn_Points1 give three each.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_ChaseCiccio, spawn_Points4, 3);
                InstantiateMultipleObject(tanks[0], spawn_Points3, 3);
                InstantiateMultipleObject(Alien_Dog, spawn_Points2, 2);
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points1, 3);
                InstantiateMultipleObject(tanks[1], spawn_Points3, 3);
                InstantiateMultipleObject(super_villian_rockman, spawn_Points2, 2);     

        }
        #endregion
        #region Level42
        if (UserPrefs.currentLevel == 42)
        {
            
                // Soldiers and every tank prefab from tanks[0] to tanks[4] spawn here:
                // spawn_Points3 gives 7 points, spawn_Points2 5, spawn_Points4 3 and spawn_Points1
                // 2.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(tanks[2], spawn_Points4, 3);
                InstantiateMultipleObject(tanks[4], spawn_Points3,2);
                InstantiateMultipleObject(tanks[0], spawn_Points2, 3);
                InstantiateMultipleObject(tanks[3], spawn_Points1, 2);
                InstantiateMultipleObject(tanks[1], spawn_Points2, 2);

        }
        #endregion
        #region Level43
        if (UserPrefs.currentLevel == 43)
        {
           
                // spawn_Points3 gives 7 points, spawn_Points2 gives 2 + 3 = 5, spawn_Points4 gives
                // 3 and spawn_Points1 gives 2.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points4, 3);
                InstantiateMultipleObject(super_villian_rockman, spawn_Points3, 2);
                InstantiateMultipleObject(Alien_ChaseCiccio, spawn_Points2, 2);
                InstantiateMultipleObject(Alien_Wander, spawn_Points1, 2);
                InstantiateMultipleObject(Alien_Dog, spawn_Points2, 3);
            

        }
        #endregion
        #region Level44
        if (UserPrefs.currentLevel == 44)
        {
            
                // spawn_Points3 gives 7 points, spawn_Points2 gives 5, and spawn_Points4 and
                // spawn_Points1 give three each.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points4, 3);
                InstantiateMultipleObject(super_villian_rockman, spawn_Points3, 2);
                InstantiateMultipleObject(tanks[0], spawn_Points2, 2);
                InstantiateMultipleObject(tanks[1], spawn_Points1, 3);
                InstantiateMultipleObject(tanks[2], spawn_Points2, 3);
           

        }
        #endregion
        #region Level45
        if (UserPrefs.currentLevel == 45)
        {
            
                // spawn_Points3 gives 8 points, spawn_Points2 5, spawn_Points4 3 and spawn_Points1
                // 2.
                InstantiateMultipleObject(Soldier, spawn_Points3, 5);
                InstantiateMultipleObject(Alien_Smilzo, spawn_Points4, 3);
                InstantiateMultipleObject(Alien_ChaseMam, spawn_Points3, 3);
                InstantiateMultipleObject(Alien_ChaseCiccio, spawn_Points2, 3);
                InstantiateMultipleObject(Alien_Wander, spawn_Points1, 2);
                InstantiateMultipleObject(Alien_Dog, spawn_Points2, 2);
           

        }
        #endregion
        #region Level46
        if (UserPrefs.currentLevel == 46)
        {
            
                // With six soldiers, spawn_Points3 gives 8 points, spawn_Points2 gives 4, and
                // spawn_Points4 and spawn_Points1 give three each.
                InstantiateMultipleObject(Soldier, spawn_Points3, 6);
                InstantiateMultipleObject(tanks[1], spawn_Points4, 3);
                InstantiateMultipleObject(tanks[4], spawn_Points3, 2);
                InstantiateMultipleObject(Alien_ChaseCiccio, spawn_Points2, 3);
                InstantiateMultipleObject(Alien_Wander, spawn_Points1, 3);
                InstantiateMultipleObject(Alien_Dog, spawn_Points2, 1);
           

        }
        #endregion
        #region Level47
        if (UserPrefs.currentLevel == 47)
        {
           
                // Across eight calls, spawn_Points3 gives 8 + 2 + 2 = 12 points, spawn_Points2
                // gives 6, spawn_Points4 gives 5 and spawn_Points1 gives 3.
                InstantiateMultipleObject(Soldier, spawn_Points3, 8);
                InstantiateMultipleObject(tanks[0], spawn_Points4, 2);
                InstantiateMultipleObject(tanks[1], spawn_Points3, 2);
                InstantiateMultipleObject(super_villian_rockman, spawn_Points2, 3);
                InstantiateMultipleObject(super_villian_thunderman, spawn_Points1, 3);
                InstantiateMultipleObject(tanks[3], spawn_Points2, 3);
                InstantiateMultipleObject(tanks[2], spawn_Points4, 3);
                InstantiateMultipleObject(tanks[4], spawn_Points3, 2);
        }
        #endregion
    }


    /// <summary>
    /// Takes the point at a fixed index and spawns the prefab with no rotation. The list is left as
    /// it is, so the same point can be used again, and index must be below the list's count.
    /// </summary>
    void InstantiateSingleObject(GameObject obj, List<Transform> list, int index)
    {
        points_array = list.ToArray();
        Instantiate(obj, points_array[index].position, Quaternion.identity);
    }

    /// <summary>
    /// Spawns number copies at distinct random points, removing each used point from the caller's
    /// list. number must not exceed the points left in the list.
    /// </summary>
    void InstantiateMultipleObject(GameObject obj, List<Transform> list, int number)
    {

        for (int j = 0; j < number; j++)
        {
            // The array is rebuilt on each pass, so its indices match the list after the previous
            // RemoveAt.
            points_array = list.ToArray();
            int randmIndex;
            // Integer Random.Range excludes its upper bound, so with 3 points left it picks 0, 1
            // or 2.
            randmIndex = Random.Range(0, points_array.Length);
            Instantiate(obj, points_array[randmIndex].position, Quaternion.identity);

           
             // With a list of 5 points and number 3, two points remain for the next call on that
             // list.
             list.RemoveAt(randmIndex);
        }

    }
}
