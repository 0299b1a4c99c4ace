// Stand-in for Plugin.Maui.Audio, which no registry here serves: the app only hands the audio
// manager to MainPage and plays nothing, so it holds no members.
namespace Plugin.Maui.Audio
{
    public interface IAudioManager
    {
    }

    public class AudioManager : IAudioManager
    {
        public static IAudioManager Current { get; } = new AudioManager();
    }
}
