// MyPlayer is the name callers give the namespace PlayerModule.MyPlayer where only PlayerModule is used.
global using MyPlayer = PlayerModule.MyPlayer;
