/*
 * Keeps the string names and paths of scene objects and game modes in one place, and adds a menu
 * item type that carries a fixed color beside the text and id handled by
 * Common.MenuPlaceholderItem.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

#pragma warning disable 169
namespace Common
{
    public class SceneObjectNames
    {
        public const string TOP_GUI = "TopGUI";
        /// <summary>
        /// Starts with the TOP_GUI value, so renaming that object means updating both constants.
        /// </summary>
        public const string TOP_GUI_PANEL = "TopGUI/TopGUICamera/Panel";
        public const string MAIN_GUI = "MainGUI";
        public const string LIFE_FLAG = "Flags";
        public const string PASS_CONDITION = "PassCondition";
        public const string LIMIT_CONDITION = "LimitCondition";
        public const string MAX_HEIGHT_FLAG = "MaxHeightFlag";
        public const string NAVIGATION_NEXT_BUTTON = "WorldNavigationRight/NextButton";
        public const string NAVIGATION_PREV_BUTTON = "WorldNavigation/PrevButton";

        public const string GAME_WORLD = "GameWorld";
        public const string SCORE_LABEL_CONTAINER = "ScoreLabelContainer";
        public const string NEXT_BRICK_CONTAINER = "NextBricksContainer";
        public const string GUI_TOP_LEFT = "TopLeft";
        public const string GUI_TOP_RIGHT = "TopRight";
        public const string GUI_CAMERA = "GuiCamera";
        /// <summary>
        /// The space here, as in UNDO_BUTTON, is part of the name and must match the scene object
        /// exactly.
        /// </summary>
        public const string MAIN_CAMERA = "Main Camera";
        public const string START_DRIFTING_MESSAGE = "StartDriftingMessage";
        public const string SUBJECT_UI_CONTAINER = "ExamItemListContainer/Container";
        /// <summary>
        /// Starts with the GAME_WORLD value, so the two constants must change together.
        /// </summary>
        public const string SUBJECT_HOUSE_CONTAINER = "GameWorld/Floor/ExamHouseContainer";
        public const string CHARACTER_CONTAINER = "CharacterContainer";
        public const string FINGER_GESTURES = "FingerGestures";
        public const string PROPS_CONTAINER = "ItemButtons";
        public const string UNDO_BUTTON = "Undo Button";

        public const string ENERGY_BAR = "EnergyProgressBar";
        public const string POWERUP_BUTTONS = "PowerupButtons";
        public const string ENERGY_POTION_BUTTON = "EnergyPotionButton";

        public const string DIALOG_PANEL = "DialogPanel";
    }

    public class GameModeNames
    {
        public const string INFINITE = "Infinite";
        public const string EXAM = "Exam";
        public const string WORLD_SELECT = "WorldSelect";
    }
}
#pragma warning restore 169

public class ColoredMenuTextItem : Common.MenuPlaceholderItem
{
    private Color _color;

    /// <summary>
    /// Text and id go straight to the base constructor; only the color is kept in this class.
    /// </summary>
    public ColoredMenuTextItem(string textIn, Color colorIn, string idIn) : base(textIn, idIn)
    {
        this._color = colorIn;
    }

    /// <summary>
    /// Read-only: the color is fixed at construction and cannot be changed afterwards.
    /// </summary>
    public Color color
    {
        get
        {
            return this._color;
        }
    }
}
