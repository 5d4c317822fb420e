/*
 * Keeps a player's selected item, immune flag, position, rotation and network action as lazy
 * properties that read the player model, and packs only the changed ones into an AMF message. The
 * constructor registers each property with a getter. Update and ConvertOptimal both refresh every
 * property and read its changed flag. ConvertOptimal also clears those flags and writes each value
 * either at the message's top level or into a nested "p" or "r" object, each created at most once
 * per call.
 */
using System.Collections.Generic;
using NativeAmf;
using PlayerModule;
using UnityEngine;
using Math = System.Math;
using MobsModule.Online;


namespace PrimePlayers
{
	/// <summary>
	/// List of lazy properties, synchronized on server for another players
	/// </summary>
	public class OptimalOnlineEntity
	{
		public PlayerModel model;
		public float lastSentMessageMoment;

		public List<LazyProperty> properties;

		public LazyProperty positionYProperty;

		//vectors
		public const string POSITION_FIELD_NAME = "p";

		public const string ROTATION_FIELD_NAME = "r";

		//scalars
		public const string ACTION_FIELD_NAME = "a";

		public const string SELECT_ARTIKUL_FIELD_NAME = "s";

		public OptimalOnlineEntity(PlayerModel model)
		{

			this.model = model;
			properties = new List<LazyProperty>();

			this.AddProperty(SELECT_ARTIKUL_FIELD_NAME, 0, true, ()=>model.SelectedArtikul);
			// Sent as 0 when ImmuneByRole is true and as 1 otherwise.
			this.AddProperty("immune", 0, true, ()=>model.conflictStatus.ImmuneByRole ? 0 : 1);

			//position
			this.AddProperty("x", 0f, false, () => model.Position.x, POSITION_FIELD_NAME, AmfApiValueType.Double);
			this.positionYProperty = this.AddProperty("y", 0f, false, () => model.Position.y, POSITION_FIELD_NAME, AmfApiValueType.Double);
			this.AddProperty("z", 0f, false, () => model.Position.z, POSITION_FIELD_NAME, AmfApiValueType.Double);
			//rotation
			this.AddProperty("x", 0f, false, () => model.HeadRotation.x, ROTATION_FIELD_NAME, AmfApiValueType.Double);
			this.AddProperty("y", 0f, false, () => model.Rotation.y, ROTATION_FIELD_NAME, AmfApiValueType.Double);
			this.AddProperty("z", 0f, false, () => model.HeadRotation.y, ROTATION_FIELD_NAME, AmfApiValueType.Double);

			this.AddProperty("a", 0, true, () => model.networkAction);
		}

		public override string ToString() { return model.ToString(); }

		/// <summary>
		/// Returns true if at least one property reports a change after its refresh, and does not
		/// clear any changed flag itself.
		/// </summary>
		public bool Update()
		{
			bool changed = false;
			for(int i = 0; i < properties.Count; i++)
			{
				var property = properties[i];
				property.Update();
				if(property.changed) changed = true;
			}
			return changed;
		}

		/// <summary>
		/// With no vector name the property goes at the message's top level, and its type defaults
		/// to Int.
		/// </summary>
		protected LazyProperty AddProperty<T>(string name, T value, bool important, System.Func<T> getter, string vector = null, AmfApiValueType type = AmfApiValueType.Int)
		{
			var property = new LazyProperty<T>()
			{
				name = name, type = type, value = value, important = important, getter = getter, vector = vector
			};
			properties.Add(property);
			return property;
		}

		/// <summary>
		/// convert properties into AmfPtr message, if changes detected
		/// </summary>
		/// <param name="addAll">Add all properties, ignore changed flags. Usefull for construct data to save for later sending (we wait for first sending another player)</param>
		public static bool ConvertOptimal(OptimalOnlineEntity player, out AmfPtr? message, out bool important, bool addAll = false)
		{
			message = null;
			//region vectorsAmfs
			bool vectorPositionCreated = false;
			bool vectorRotationCreated = false;
			System.IntPtr vectorPositionPtr = System.IntPtr.Zero, vectorRotationPtr = System.IntPtr.Zero;
			important = false;
			bool prepared = false;

			for(int i = 0; i < player.properties.Count; i++)
			{
				var property = player.properties[i];
				property.Update();
				// A property is written only if it changed, is alwaysDirty, or addAll is set.
				if(!property.changed && !property.alwaysDirty && !addAll) continue;

				prepared = true;
				// Cleared here so that the next call sends only newer changes.
				property.changed = false;
				if(property.important) important = true;

				switch(property.vector)
				{
					case OptimalOnlineEntity.POSITION_FIELD_NAME:
						if(!vectorPositionCreated)
						{
							var vector = AmfPlugin.CreateNew();
							vectorPositionPtr = vector.ptr;
							// The message is created only when the first property needs writing,
							// so it stays null when nothing changed.
							if(message == null) message = AmfPlugin.CreateNew();
							// The nested object is attached once, and later components of the same
							// group are set into that same pointer.
							AmfPlugin.TrySetAmfByString(message.Value.ptr, OptimalOnlineEntity.POSITION_FIELD_NAME, vectorPositionPtr);
							vectorPositionCreated = true;
						}
						property.Set(vectorPositionPtr);
						break;
					case OptimalOnlineEntity.ROTATION_FIELD_NAME:
						if(!vectorRotationCreated)
						{
							var vector = AmfPlugin.CreateNew();
							vectorRotationPtr = vector.ptr;
							if(message == null) message = AmfPlugin.CreateNew();

							AmfPlugin.TrySetAmfByString(message.Value.ptr, OptimalOnlineEntity.ROTATION_FIELD_NAME, vectorRotationPtr);
							vectorRotationCreated = true;
						}
						property.Set(vectorRotationPtr);
						break;
					case null:
						if(message == null) message = AmfPlugin.CreateNew();
						property.Set(message.Value.ptr);
						break;
				}
			}
			// The important flag is true if any written property is marked important.
			return prepared;
		}

	}
}
