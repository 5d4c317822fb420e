/*
 * Boots the game and checks its content tables: every shipped table fills its static content map
 * at start. A table file that is absent is reported under CONTENT_MISSING_DATA and leaves only its
 * own map empty, while the other maps still load.
 */
using System.IO;
using ChatModule;
using EffectsModule;
using InventoryModule;
using MapsModule;
using MobsModule.Content;
using UnityEngine;
using Xunit;

public class ContentTests
{
    [Fact]
    public void StartLoadsEveryContentMapFromTheShippedTables()
    {
        using (new Boot())
        {
            var island = MapsModuleContentMap.Maps[1];
            Assert.Equal("Island", island.title);
            Assert.Equal(2, island.mapSpawnPoints.Length);
            Assert.Equal("Pistol", InventoryContentMap.Artikuls[10].title);
            Assert.Equal("Wolf", MobsContentMap.MapMobBehaviors[1].Mob.title);
            Assert.Equal(100, ChatModuleContentMap.ChatSettings.chatMessageSizeMax);
        }
    }

    [Fact]
    public void ATableTheDataLacksIsReportedAndLeftEmptyAndTheStartGoesOn()
    {
        var table = Path.Combine(Application.streamingAssetsPath, "content", "skybox.json");
        // The file is renamed rather than deleted so the finally block can put it back even when
        // an assertion fails, and later boots still find the skybox table.
        File.Move(table, table + ".away");
        try
        {
            using (var boot = new Boot())
            {
                Assert.Contains("exception " + ExcMap.CONTENT_MISSING_DATA + " Missing content table skybox", boot.Output);
                Assert.Empty(EffectsContentMap.Skybox);
                Assert.NotEmpty(MapsModuleContentMap.Maps);
            }
        }
        finally
        {
            File.Move(table + ".away", table);
        }
    }
}
