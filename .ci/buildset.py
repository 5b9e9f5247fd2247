#!/usr/bin/env python3
"""Recomputes 002_FENVALIX/NotYetBuilt.props: builds the app with every file, leaves out each file
the compiler reports an error in, and builds again until the rest compiles. Run from the checkout.
  --props FILE      write the list there instead (absolute path; the build reads it as NotYetBuilt)
  --artifacts DIR   build output folder (lets several builds run at once)
The first error of each file left out goes to <props>.errors.txt."""
import re, subprocess, sys, os

ERR = re.compile(r"^(.*?\.cs)\(\d+,\d+\): error (CS\d+: .*?)(?: \[.*\])?$")

def arg(name, default):
    return sys.argv[sys.argv.index(name) + 1] if name in sys.argv else default

def write(props, paths):
    items = "".join(f'    <Compile Remove="{p}" />\n' for p in sorted(paths))
    with open(props, "w") as f:
        f.write("<Project>\n  <!-- Written by .ci/buildset.py: files that do not compile yet. -->\n"
                f"  <ItemGroup>\n{items}  </ItemGroup>\n</Project>\n")

def main():
    root = os.getcwd()
    app = os.path.join(root, "002_FENVALIX")
    props = os.path.abspath(arg("--props", os.path.join(app, "NotYetBuilt.props")))
    cmd = ["dotnet", "build", "002_FENVALIX/FENVALIX.csproj", "-v:q", "-nologo", "-clp:NoSummary",
           f"-p:NotYetBuilt={props}"]
    if "--artifacts" in sys.argv:
        cmd.append("--artifacts-path=" + os.path.abspath(arg("--artifacts", "")))
    out, why = set(), {}
    write(props, out)
    while True:
        r = subprocess.run(cmd, capture_output=True, text=True)
        bad, other = set(), set()
        for line in r.stdout.splitlines():
            m = ERR.match(line.strip())
            if not m:
                if ": error " in line:
                    other.add(line.strip())
                continue
            path = os.path.normpath(m.group(1))
            if any(path.startswith(os.path.join(root, d) + os.sep) for d in
                   ("002_FENVALIX", "001_part", "003_FENVALIXCommon")):
                rel = os.path.relpath(path, app).replace(os.sep, "/")
                bad.add(rel)
                why.setdefault(rel, m.group(2))
            else:
                other.add(line.strip())
        if other:
            print("errors outside the app's sources:\n" + "\n".join(sorted(other)[:40]))
            return 1
        if not bad:
            with open(props + ".errors.txt", "w") as f:
                f.writelines(f"{p}: {why[p]}\n" for p in sorted(out))
            print(f"builds; {len(out)} files left out (first errors: {props}.errors.txt)")
            return 0
        out |= bad
        print(f"+{len(bad)} left out ({len(out)})", flush=True)
        write(props, out)

if __name__ == "__main__":
    sys.exit(main())
