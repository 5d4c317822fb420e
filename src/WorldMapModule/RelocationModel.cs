/*
 * Tracks one trip across the world map. SetDestinations fixes the distance and derives fuel price,
 * drive time and walk time from the world map settings. SetCurrentDetails then chooses car or foot
 * and sets the end timestamp. Each UpdateTimeLeft call, also reached through HandleOnFocus,
 * recomputes time left, distance traveled and remaining fuel price, ends the trip when time runs
 * out, and raises events for the views.
 */
using System;
using UnityEngine;

namespace WorldMapModule
{
    public class RelocationModel : SharedObject
    {
        public float distanceToTravel;
        public MapRelocationType mapRelocationType;

        public int fuelPrice;
        public int driveTime;
        public int walkTime;

        public event Action IsRelocatingChanged;
        public event Action OnStartingRelocation;
        public event Action OnTimeTicked;
        public event Action UpdateRelocationView;
        public event Action InstantRelocationForAd;
        
        public Vector2 RelocateFromVector { get; private set; }
        public WorldMapObjectsEntries RelocateTo { get; private set; }

        public void InvokeInstantRelocationForAd()
        {
            InstantRelocationForAd.SafeInvoke();
        }

        /// <summary>
        /// Null means no relocation state has been set yet; the setter raises IsRelocatingChanged
        /// only on a real change, including a change from null.
        /// </summary>
        private bool? isRelocating_;
        public bool? IsRelocating
        {
            get => isRelocating_;
            set
            {
                if (isRelocating_ != value)
                {
                    isRelocating_ = value;
                    Log.Info("isRelocating_ {0}", isRelocating_);
                    IsRelocatingChanged.SafeInvoke();
                }
            }
        }

        private bool startingRelocation_;
        public bool StartingRelocation
        {
            get => startingRelocation_;
            set
            {
                if (startingRelocation_ != value)
                {
                    startingRelocation_ = value;
                    OnStartingRelocation.SafeInvoke();
                }
            }
        }

        /// <summary>
        /// Logs and keeps the previous values when the destination is null. Results are rounded up:
        /// distance 100 at car speed 10 gives a drive time of 10.
        /// </summary>
        public void SetDestinations(Vector2 relocateFrom, WorldMapObjectsEntries relocateTo)
        {
            if (relocateTo == null)
            {
                Log.Error("Relocation destination is null");
                return;
            }
            RelocateFromVector = relocateFrom;
            RelocateTo = relocateTo;
            distanceToTravel = Vector3Utils.GetDistance(relocateFrom, relocateTo.Position);
            fuelPrice = Mathf.CeilToInt(WorldMapContentMap.WorldMapSettings.carFuelConsumptionConst + distanceToTravel * WorldMapContentMap.WorldMapSettings.carFuelConsumption);
            driveTime = Mathf.CeilToInt(distanceToTravel / WorldMapContentMap.WorldMapSettings.carSpeed);
            walkTime = Mathf.CeilToInt(distanceToTravel / WorldMapContentMap.WorldMapSettings.onFootSpeed);
        }

        public float CurrentSpeed => byCar ? WorldMapContentMap.WorldMapSettings.carSpeed : WorldMapContentMap.WorldMapSettings.onFootSpeed;

        /// <summary>
        /// Needs SetDestinations first. The end time is the full travel time scaled by the share
        /// still left: drive time 10 with 40 of 100 traveled ends 6 later.
        /// </summary>
        public void SetCurrentDetails(bool car, int currentTimeStamp, float distanceTraveled = 0)
        {
            byCar = car;
            currentDistanceTraveled = distanceTraveled;
            endTime = currentTimeStamp + (int) ((byCar ? driveTime : walkTime) * (1 - GetProgress()));
            UpdateTimeLeft(currentTimeStamp);
        }

        public float GetProgress(bool next = false)
        {
            // Zero distance returns 0 instead of dividing by zero; next selects the distance
            // expected one second ahead.
            return distanceToTravel > 0 ? (next ? nextSecondDistanceTraveled : currentDistanceTraveled) / distanceToTravel : 0;
        }

        public void HandleOnFocus(int currentTimeStamp)
        {
            UpdateTimeLeft(currentTimeStamp);
        }

        public float currentDistanceTraveled;
        public float nextSecondDistanceTraveled;
        public bool byCar;
        public int endTime;
        public int timeLeft;
        
        public void UpdateTimeLeft(int currentTimeStamp)
        {
            // Only an explicit false stops the update; a null state still goes on.
            if (IsRelocating == false)
            {
                return;
            }
            timeLeft = endTime - currentTimeStamp;

            // Reaching the end time sets IsRelocating to false, which raises its event, and clamps
            // time left to 0.
            if (timeLeft <= 0)
            {
                IsRelocating = false;
                timeLeft = 0;
            }
            // Distance is worked back from time left: distance 100, speed 10 and 6 seconds left
            // give 40 traveled now and 50 one second later.
            currentDistanceTraveled = distanceToTravel - timeLeft * CurrentSpeed;
            nextSecondDistanceTraveled = distanceToTravel - (timeLeft - 1) * CurrentSpeed;
            UpdateFuelPrice();
            OnTimeTicked.SafeInvoke();
        }

        public int currentFuelPrice;
        /// <summary>
        /// Scales the full trip price by the share of distance left, rounded up and never below 1:
        /// 60 of 100 left at a full price of 25 gives 15.
        /// </summary>
        private void UpdateFuelPrice()
        {
            float rest = (distanceToTravel - currentDistanceTraveled) / distanceToTravel;
            currentFuelPrice = Mathf.CeilToInt(rest * (distanceToTravel * WorldMapContentMap.WorldMapSettings.carFuelConsumption + WorldMapContentMap.WorldMapSettings.carFuelConsumptionConst));
            if (currentFuelPrice < 1) currentFuelPrice = 1;
        }

        public void InvokeUpdateRelocationView()
        {
            // Raised only while IsRelocating is true.
            if (IsRelocating.HasValue && IsRelocating.Value)
            {
                UpdateRelocationView.SafeInvoke();
            }
        }

        /// <summary>
        /// RelocateTo must already be set by SetDestinations.
        /// </summary>
        public ChangeLocationOptions GetLocationArgs()
        {
            ChangeLocationOptions options = new ChangeLocationOptions();
            options.locationName = RelocateTo.title;
            options.fuelPrice = fuelPrice;
            options.driveTime = driveTime;
            options.walkTime = walkTime;
            return options;
        }
    }
}
