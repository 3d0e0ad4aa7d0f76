# Points VALREFEN's configuration at the stand-ins on this machine (stubs/Portal on port 8090,
# over plain http): sed -f stubs/local.sed VALREFEN.exe.config
s#https://www.vaportal.example/#http://127.0.0.1:8090/#g
s#https://api.ivao.aero/#http://127.0.0.1:8090/#g
s#https://api.vatsim.net/#http://127.0.0.1:8090/#g
s#https://www.hoppie.nl/#http://127.0.0.1:8090/#g
s#mode="Transport"#mode="None"#
