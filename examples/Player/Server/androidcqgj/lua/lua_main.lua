-- The game's Lua entry: one line through C#, then an Update every frame.
CS.LuaUtils.Log("lua main started")
local frames = 0
function Update(deltaTime, unscaledDeltaTime)
    frames = frames + 1
    if frames == 1 then
        CS.LuaUtils.Log("lua Update running")
    end
end
