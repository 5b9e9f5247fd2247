#!/usr/bin/env python3
"""Recomputes 002_FENVALIX/NotYetBuilt.props: builds the app with every file, leaves out each file
the compiler reports an error in, and builds again until the rest compiles. Run from the checkout."""
import re, subprocess, sys, os

PROPS = "002_FENVALIX/NotYetBuilt.props"
ERR = re.compile(r"^(.*?\.cs)\(\d+,\d+\): error (CS\d+)")

def write(paths):
    items = "".join(f'    <Compile Remove="{p}" />\n' for p in sorted(paths))
    with open(PROPS, "w") as f:
        f.write("<Project>\n  <!-- Written by .ci/buildset.py: files that do not compile yet. -->\n"
                f"  <ItemGroup>\n{items}  </ItemGroup>\n</Project>\n")

def main():
    root = os.getcwd()
    app = os.path.join(root, "002_FENVALIX")
    out = set() if "--keep" not in sys.argv else None
    if out is None:
        out = set(re.findall(r'Remove="([^"]+)"', open(PROPS).read()))
    write(out)
    while True:
        r = subprocess.run(["dotnet", "build", "002_FENVALIX/FENVALIX.csproj", "-v:q", "-nologo",
                            "-clp:NoSummary", "-p:WarningLevel=0"], capture_output=True, text=True)
        bad, other = set(), set()
        for line in r.stdout.splitlines():
            m = ERR.match(line.strip())
            if not m:
                continue
            path = os.path.normpath(m.group(1))
            if path.startswith(app + os.sep) or path.startswith(os.path.join(root, "001_part")) \
                    or path.startswith(os.path.join(root, "003_FENVALIXCommon")):
                bad.add(os.path.relpath(path, app).replace(os.sep, "/"))
            else:
                other.add(line.strip())
        if other:
            print("errors outside the app's sources:\n" + "\n".join(sorted(other)[:40]))
            return 1
        if not bad:
            print(f"builds; {len(out)} files left out")
            return 0
        out |= bad
        print(f"+{len(bad)} left out ({len(out)})", flush=True)
        write(out)

if __name__ == "__main__":
    sys.exit(main())
