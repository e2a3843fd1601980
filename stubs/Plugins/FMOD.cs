// Stand-in for the FMOD Studio plug-in (namespaces FMOD, FMOD.Studio, FMODUnity): plays no sound and
// loads no banks; an event instance logs its event path when it starts, and a VCA the volume it gets.
namespace FMOD
{
    // Where an event sounds from; nothing is positioned, so it carries no data.
    public struct ATTRIBUTES_3D { }
}

namespace FMOD.Studio
{
    public enum STOP_MODE { ALLOWFADEOUT, IMMEDIATE }

    public class EventInstance
    {
        internal string path;
        public void set3DAttributes(ATTRIBUTES_3D attributes) { }
        public void start() { UnityEngine.Debug.Log("Sound " + path); }
        public void stop(STOP_MODE mode) { }
        public void release() { }
    }

    public class VCA
    {
        internal global::System.Guid id;
        public void setVolume(float volume) { UnityEngine.Debug.Log("Sound volume " + id + " " + volume); }
    }

    public class System
    {
        // No banks are loaded; the VCA of any id only logs the volume that it is given.
        public void getVCAByID(global::System.Guid id, out VCA vca) { vca = new VCA { id = id }; }
    }
}

namespace FMODUnity
{
    public static class RuntimeManager
    {
        public static FMOD.Studio.System StudioSystem { get; } = new FMOD.Studio.System();
        public static FMOD.Studio.EventInstance CreateInstance(string path) { return new FMOD.Studio.EventInstance { path = path }; }
    }
}
