/*
 * Defines a message-name constant and an outgoing ability-use command that serializes its optional
 * targets and direction plus its command name.
 */
namespace RemoteData.Socket
{
    public class ServerCommands
    {
        public const string playerAbilityUseMessage = "player_ability_use";
    }
	
    public class AbilityUseCommand : RemoteCommand
    {
        public string[] targets;
        public VectorMessage direction;

        public AbilityUseCommand ()
        {
            cmd = "ability_use";
        }

        public override NativeAmf.AmfPtr Serialize()
        {
            // A new AMF object replaces source on every call; null targets or direction are left
            // out, while cmd is always written.
            source = NativeAmf.AmfPlugin.CreateNew();
            if ( targets != null )
            {
                WriteStringArray( "targets", targets );
            }

            if ( direction != null )
            {
                WriteObject( "direction", direction );
            }
			
            WriteString("cmd", this.cmd);

            return source;
        }

        public override string ToString()
        {
            // Targets are joined with a newline and tab so each one shows on its own indented
            // line.
            return string.Format( "AbilityUseCommand: direction: {0};\n targets: {1}", direction, SolleTo.Utils.ArrayUtils.ArrayToString( targets, "\n\t" ) );
        }
    }
}
