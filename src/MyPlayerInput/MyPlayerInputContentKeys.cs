/*
 * Holds the text keys for player input settings as static string fields that start out null.
 * Deserialize fills each field with a literal spelled exactly like the field's own name.
 * MyPlayerInputContentMap.Deserialize calls it before it fills settings, so every key is set by
 * then. No lookup or parsing happens here; other code reads the public fields directly.
 */
namespace MyPlayerInput
{
    /// <summary>
    /// Only a container for static fields and one setter method; nothing here keeps instance state.
    /// </summary>
    public class MyPlayerInputContentKeys
    {
        /// <summary>
        /// Every field is public and not readonly, so any code can overwrite a key after
        /// Deserialize, and reading one before Deserialize runs returns null.
        /// </summary>
        public static string autoJumpDelay;

        public static string autoJumpResetDelay;

        public static string bodyHeight;

        public static string bodyRadius;

        public static string cameraHeight;

        /// <summary>
        /// The Treshold spelling of this field and the next also appears in their literals below,
        /// so the stored key text has that spelling; renaming the field alone leaves the value as
        /// it is, while editing the literal changes the key itself.
        /// </summary>
        public static string clickDistanceTreshold;

        public static string clickTimeTreshold;

        public static string criticalFallHeight;

        public static string fallSpeed;

        public static string fallSpeedMax;

        public static string inAirMoveRatio;

        public static string jumpHeight;

        public static string moveSpeed;

        public static string landingSoundMinimalHeight;

        public static string stepDistance;

        public static string cooldownMinimalView;

        public static string flightSpeed;

        public static string touchSensitivity;

        public static string tpsCameraDistance;

        public static string tpsCameraTargetOffset;

        public static string aimingSensitivityMultiplier;

        public static string tpsCameraTransitDuration;

        public static string tpsCameraRunAddDistance;

        public static string tpsCameraActionDistanceRatio;

        public static string tpsStrafeWithoutActionDuration;

        public static string tpsHeadMaxHorizontalAngle;

        public static string autoAimingMaxAngle;

        public static string autoAimingAngleSpeed;

        /// <summary>
        /// This key and the ones after it follow the same pattern as those above: one field, one
        /// matching literal in Deserialize.
        /// </summary>
        public static string moveSpeedPower;

        public static string autoShootDelay;

        public static string allowCameraChange;

        public static string tpsCameraHorizontalBackSpeed;

        public static string defaultStepSoundId;

        public static string useAnimationEvent;

        public static string allowAutoAiming;

        public static string allowAlignTpsCamera;

        public static string tpsLegsRotationSpeed;

        public static string tpsTorsoRotationSpeed;

        public static string recoilDecSpeed;

        public static string recoilDecPause;

        public static string recoilResetOnInput;

        public static string scatterRunningIncSpeed;

        public static string tpsCameraActionDuration;

        public static string useSmoothFallDeathLogic;

        public static string weaponMoveMaxForwardSlope;

        public static string weaponMoveSlopeActionDelay;

        public static string enableFallSoundGradient;

        public static string weaponMoveMaxSideSlope;

        public static string weaponCameraForwardOffset;

        public static string activateDistance;

        public static string tpsActionBackwardSpeedRatio;

        public static string allowAutoShootMelee;

        public static string autoShootAimDelay;

        public static string slowdownSpeedMeleeFactor;

        public static string slowdownSpeedRangeFactor;

        public static string slowdownActionBackSpeedMeleeFactor;

        public static string slowdownActionBackSpeedRangeFactor;

        public static string slowdownActionBackSpeedDuration;

        /// <summary>
        /// The labyrinth group of five keys is assigned in the same order near the end of
        /// Deserialize, though the order of assignments has no effect because each line writes only
        /// its own field.
        /// </summary>
        public static string labyrinthJumpCost;

        public static string labyrinthMinSearchNodes;

        public static string labyrinthAddSearchNodesPerHeight;

        public static string labyrinthMaxSearchNodes;

        public static string labyrinthHeuristicScale;

        /// <summary>
        /// Unlike the camelCase keys above, this one uses snake_case, and its literal keeps that
        /// form exactly.
        /// </summary>
        public static string player_settings;

        /// <summary>
        /// Reads nothing and takes no input; it only writes fixed literals, so calling it more than
        /// once leaves the same values in place.
        /// </summary>
        public static void Deserialize()
        {
            // Adding a key takes both a field declaration above and a matching assignment here; a
            // field with no assignment stays null after this method runs.
            autoJumpDelay = "autoJumpDelay";
            autoJumpResetDelay = "autoJumpResetDelay";
            bodyHeight = "bodyHeight";
            bodyRadius = "bodyRadius";
            cameraHeight = "cameraHeight";
            clickDistanceTreshold = "clickDistanceTreshold";
            clickTimeTreshold = "clickTimeTreshold";
            criticalFallHeight = "criticalFallHeight";
            fallSpeed = "fallSpeed";
            fallSpeedMax = "fallSpeedMax";
            inAirMoveRatio = "inAirMoveRatio";
            jumpHeight = "jumpHeight";
            moveSpeed = "moveSpeed";
            landingSoundMinimalHeight = "landingSoundMinimalHeight";
            stepDistance = "stepDistance";
            cooldownMinimalView = "cooldownMinimalView";
            flightSpeed = "flightSpeed";
            touchSensitivity = "touchSensitivity";
            tpsCameraDistance = "tpsCameraDistance";
            tpsCameraTargetOffset = "tpsCameraTargetOffset";
            aimingSensitivityMultiplier = "aimingSensitivityMultiplier";
            tpsCameraTransitDuration = "tpsCameraTransitDuration";
            tpsCameraRunAddDistance = "tpsCameraRunAddDistance";
            tpsCameraActionDistanceRatio = "tpsCameraActionDistanceRatio";
            tpsStrafeWithoutActionDuration = "tpsStrafeWithoutActionDuration";
            tpsHeadMaxHorizontalAngle = "tpsHeadMaxHorizontalAngle";
            autoAimingMaxAngle = "autoAimingMaxAngle";
            autoAimingAngleSpeed = "autoAimingAngleSpeed";
            moveSpeedPower = "moveSpeedPower";
            autoShootDelay = "autoShootDelay";
            allowCameraChange = "allowCameraChange";
            tpsCameraHorizontalBackSpeed = "tpsCameraHorizontalBackSpeed";
            defaultStepSoundId = "defaultStepSoundId";
            useAnimationEvent = "useAnimationEvent";
            allowAutoAiming = "allowAutoAiming";
            allowAlignTpsCamera = "allowAlignTpsCamera";
            tpsLegsRotationSpeed = "tpsLegsRotationSpeed";
            tpsTorsoRotationSpeed = "tpsTorsoRotationSpeed";
            recoilDecSpeed = "recoilDecSpeed";
            recoilDecPause = "recoilDecPause";
            recoilResetOnInput = "recoilResetOnInput";
            scatterRunningIncSpeed = "scatterRunningIncSpeed";
            tpsCameraActionDuration = "tpsCameraActionDuration";
            useSmoothFallDeathLogic = "useSmoothFallDeathLogic";
            weaponMoveMaxForwardSlope = "weaponMoveMaxForwardSlope";
            weaponMoveSlopeActionDelay = "weaponMoveSlopeActionDelay";
            enableFallSoundGradient = "enableFallSoundGradient";
            weaponMoveMaxSideSlope = "weaponMoveMaxSideSlope";
            weaponCameraForwardOffset = "weaponCameraForwardOffset";
            activateDistance = "activateDistance";
            tpsActionBackwardSpeedRatio = "tpsActionBackwardSpeedRatio";
            allowAutoShootMelee = "allowAutoShootMelee";
            autoShootAimDelay = "autoShootAimDelay";
            slowdownSpeedMeleeFactor = "slowdownSpeedMeleeFactor";
            slowdownSpeedRangeFactor = "slowdownSpeedRangeFactor";
            slowdownActionBackSpeedMeleeFactor = "slowdownActionBackSpeedMeleeFactor";
            slowdownActionBackSpeedRangeFactor = "slowdownActionBackSpeedRangeFactor";
            slowdownActionBackSpeedDuration = "slowdownActionBackSpeedDuration";
            // These five assignments mirror the labyrinth field declarations one to one, with each
            // literal equal to its field name.
            labyrinthJumpCost = "labyrinthJumpCost";
            labyrinthMinSearchNodes = "labyrinthMinSearchNodes";
            labyrinthAddSearchNodesPerHeight = "labyrinthAddSearchNodesPerHeight";
            labyrinthMaxSearchNodes = "labyrinthMaxSearchNodes";
            labyrinthHeuristicScale = "labyrinthHeuristicScale";
            // The last assignment, for the snake_case key, which is set the same way as the
            // others.
            player_settings = "player_settings";
        }
    }
}
