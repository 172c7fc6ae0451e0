/*
 * Holds named string constants for achievement and leaderboard identifiers, so other code can pass
 * them by name instead of repeating literal strings.
 */
namespace com.belleno{
    public static class moonkid{
        /// <summary>
        /// Each value is a const, so the compiler copies it into every caller; after changing a
        /// value, rebuild every assembly that uses it.
        /// </summary>
        public const string achievement_defender = "ACHIEVEMENT_DEFENDER_ID";
        public const string achievement_its_mine = "ACHIEVEMENT_ITS_MINE_ID";
        public const string achievement_a_small_step_for_a_child = "ACHIEVEMENT_A_SMALL_STEP_FOR_A_CHILD_ID";
        public const string achievement_saver = "ACHIEVEMENT_SAVER_ID";
        public const string achievement_dont_touch_it = "ACHIEVEMENT_DONT_TOUCH_IT_ID";
        public const string achievement_collector = "ACHIEVEMENT_COLLECTOR_ID";
        /// <summary>
        /// Leaderboard entries are mixed in among achievement entries; the leaderboard_ or
        /// achievement_ prefix on each name and value tells them apart.
        /// </summary>
        public const string leaderboard_murkies_slained = "LEADERBOARD_MURKIES_SLAINED_ID";
        public const string leaderboard_bosses_destroyed = "LEADERBOARD_BOSSES_DESTROYED_ID";
        public const string achievement_superman = "ACHIEVEMENT_SUPERMAN_ID";
        public const string achievement_my_precious = "ACHIEVEMENT_MY_PRECIOUS_ID";
        public const string achievement_flying_squirrel = "ACHIEVEMENT_FLYING_SQUIRREL_ID";
        public const string achievement_genocidal = "ACHIEVEMENT_GENOCIDAL_ID";
        public const string leaderboard_time = "LEADERBOARD_TIME_ID";
        public const string achievement_legend = "ACHIEVEMENT_LEGEND_ID";
        public const string achievement_levitator = "ACHIEVEMENT_LEVITATOR_ID";
        public const string achievement_survivor = "ACHIEVEMENT_SURVIVOR_ID";
    }
}
