using JalvoVio.Internal.RC;

namespace JalvoVio
{
    /// <summary>
    /// The game's way to the leaderboards and achievements. The platform is the dummy one, added to
    /// this object when the adapter wakes.
    /// </summary>
    public class RankingCloudAdapter : Singleton<RankingCloudAdapter>
    {
        public ISocialPlatform p_rankingInstance { get; private set; }

        protected override void Awakened()
        {
            p_rankingInstance = gameObject.AddComponent<DummySocialPlatform>();
        }
    }
}
