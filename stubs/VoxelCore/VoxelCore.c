/* Stand-in for the native VoxelCore plug-in: the exports the C# code imports. Setters store,
   getters answer what was stored, drawing does nothing (there is no graphics device). */
#include <stdint.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

typedef struct { float x, y; } Vector2;
typedef struct { float m[16]; } Matrix4x4;
typedef struct { uint8_t r, g, b, a; } Color32;
typedef struct { int x, y, z; } VoxelKey;

/* Each library property is a stored value with its getter and setter. */
#define PROPERTY(type, name) \
	static type name##_; \
	EXPORT type LibraryGetProperty_##name(void) { return name##_; } \
	EXPORT void LibrarySetProperty_##name(type value) { name##_ = value; }

PROPERTY(int, MaxVertexCountInMesh)
PROPERTY(int, LightBufferSize)
PROPERTY(int, OneTimeNumberOfChunks)
PROPERTY(float, TextureOffset)
PROPERTY(Vector2, AtlasSize)
PROPERTY(Vector2, AtlasTile)
PROPERTY(int, EnableSoftLight)
PROPERTY(int, EnableMapHandling)
PROPERTY(int, EnableTaskExecution)
PROPERTY(int, EnableTaskManager)
PROPERTY(int, EnableRenderingMeshes)
PROPERTY(int, EnabledTasks)
PROPERTY(int, EnableDeserializeVoxels)
PROPERTY(int, EnableDeserializeRotations)
PROPERTY(int, EnableDeserializeLights)
PROPERTY(int, EnableDeserializeChunk)
PROPERTY(int, EnableDeserializeHeadersA)
PROPERTY(int, EnableDeserializeHeadersB)
PROPERTY(int, EnableDeserializeHeadersC)
PROPERTY(int, EnableMeshHandling)
PROPERTY(int, EnableVoxelDataHandling)
PROPERTY(int, EnableVoxelDataHandlingA)
PROPERTY(int, EnableVoxelDataHandlingB)
PROPERTY(int, EnableVoxelDataHandlingC)
PROPERTY(int, EnableUpdateQueue)
PROPERTY(int, EnableUpdateTaskManager)
PROPERTY(int, EnableMeshesNoise)
PROPERTY(int, EnableDebugVoxelData)
PROPERTY(int, EnableTransparent)
PROPERTY(uint64_t, SleepLoad)
PROPERTY(uint64_t, SleepHeight)
PROPERTY(uint64_t, SleepLight)
PROPERTY(uint64_t, SleepBuild)
PROPERTY(int, EnableChunkLock)
PROPERTY(int, ThreadsLimit)
PROPERTY(int, OpenGLMeshCountLimit)
PROPERTY(int, EnableOpenGLMeshHandling)
PROPERTY(int, EnableOpenGLDrawChunks)
PROPERTY(int, EnableOpenGLMeshRendering)
PROPERTY(int, EnableOnRenderEventHandling)
PROPERTY(int, EnableMeshRotationCashing)
PROPERTY(int, EnableDetailedLogs)
PROPERTY(int, DebugOpenGLRenderFlags)
PROPERTY(int, EnablePreSorting)
PROPERTY(int, EnableLod1Test)
PROPERTY(int, EnableDirectionSorting)
PROPERTY(int, EnableInteraction)

static int deviceType_;
static Matrix4x4 cameraMatrix_;
static Matrix4x4 cullingMatrix_;
static int drawTestQuad_;

typedef struct { void *texture; Color32 skyLight; Color32 ambientLight; float normalPower; } MaterialParameters;
static MaterialParameters materials_[2];

EXPORT void SetDeviceType(int deviceType) { deviceType_ = deviceType; }

EXPORT void SetCameraMatrix(Matrix4x4 matrix) { cameraMatrix_ = matrix; }

EXPORT void SetCullingMatrix(Matrix4x4 matrix) { cullingMatrix_ = matrix; }

EXPORT void SetDrawTestQuad(int draw) { drawTestQuad_ = draw; }

EXPORT void SetMaterialParametersEmergency(int matId, void *texture, Color32 skyLight, Color32 ambientLight, float normalPower)
{
	if (matId < 0 || matId > 1)
	{
		return;
	}
	materials_[matId].texture = texture;
	materials_[matId].skyLight = skyLight;
	materials_[matId].ambientLight = ambientLight;
	materials_[matId].normalPower = normalPower;
}

/* The render thread's callback: there is nothing to draw. */
static void OnRenderEvent(int eventId) { (void) eventId; }

EXPORT void *GetRenderEventFunc(void) { return (void *) OnRenderEvent; }

/* No chunk meshes are ever built here, so none is at any position and clearing has nothing to drop. */
EXPORT void ClearChunks(void) { }

EXPORT int IsMeshAtPosition(VoxelKey globalKey) { (void) globalKey; return 0; }
